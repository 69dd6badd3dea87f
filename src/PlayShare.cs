using UnityEngine;

// On each car prefab: the body material that paint previews and applies to ("_DiffuseColor").
public class PlayShare : MonoBehaviour
{
	public Material bodyMaterial;
}
