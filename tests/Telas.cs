using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Zenroren.Tests
{
    /// <summary>What the screen tests share: a control or FrmMain's page by name or type, and a message box's text.</summary>
    internal static class Telas
    {
        public static T Controle<T>(Control pai, string nome) where T : Control => (T)pai.Controls.Find(nome, true).Single();

        public static T Pagina<T>(Form frm) where T : Form => frm.Controls.Find("pnlConteudo", true).Single().Controls.OfType<T>().Single();

        /// <summary>The text of a message box as Mono shows it, or null for any other form.</summary>
        public static string Mensagem(Form form) =>
            (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form);
    }
}
