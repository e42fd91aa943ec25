/*
 * Four toast kinds with no explicit values, so Success is 0 and Danger is 3.
 */
namespace Zenroren.MDFe.Forms.DataObjects
{
    public enum ETipoToast
    {
        Success, Info, Warning, Danger
    }
}
