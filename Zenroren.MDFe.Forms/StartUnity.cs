using Unity;

namespace Zenroren.MDFe.Forms
{
    /// <summary>
    /// The container every form resolves its services from; Program fills it at start.
    /// </summary>
    public static class StartUnity
    {
        public static UnityContainer container = new UnityContainer();
    }
}
