// Stands in for DOTween: the files import DG.Tweening and call nothing, so only the namespace.
namespace DG.Tweening
{
	internal class DOTween
	{
	}
}
