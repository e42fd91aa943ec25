/*
 * Who manifested a document; SemManifesto (0) is what NfeResumida starts with.
 */
namespace Zenroren.MDFe.Domain.Enums
{
    public enum EManifestadaPor
    {
        SemManifesto = 0,
        EldeVex = 1,
        Terceiro = 2
    }
}
