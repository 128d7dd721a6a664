// Stand-in for DOTween: GameManagerTutorial imports DG.Tweening and calls nothing of it.
namespace DG.Tweening
{
    public static class DOTween
    {
    }
}
