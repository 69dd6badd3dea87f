using UnityEngine;
using UnityEngine.SceneManagement;

// The loading image: switched on, it loads its scene.
public class LoadImg : MonoBehaviour
{
	public string scene;

	private void OnEnable()
	{
		SceneManager.LoadScene(scene);
	}
}
