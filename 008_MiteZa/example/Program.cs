using System;
using System.Windows.Forms;

namespace MiteZa.Example
{
    internal static class Program
    {
        /// <summary>
        /// Exemplo: abre um formulário com cada controle da MiteZa.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmExemplo());
        }
    }
}
