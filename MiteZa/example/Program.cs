using System;
using System.Globalization;
using System.Threading;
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
            // Os controles são feitos para pt-BR (vírgula decimal, data dd/MM/yyyy).
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmExemplo());
        }
    }
}
