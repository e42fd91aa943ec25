/*
 * Starts the Windows Forms program, running all start-up steps before the main form opens so that
 * forms can resolve services from an already filled container.
 */
using Zenroren.Contabil.Integracao.DataObjects;
using Zenroren.MDFe.CrossCutting;
using Zenroren.MDFe.Domain.Services;
using System;
using System.Windows.Forms;
using Unity;

namespace Zenroren.MDFe.Forms
{
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Iniciar();
            Application.Run(new FrmMain());
        }

        /// <summary>
        /// Fills the container, loads the accounting config and brings the database up to date.
        /// </summary>
        public static void Iniciar()
        {
            // The container is filled first because the database step below resolves its service
            // from this same container.
            DependencyResolver.Resolve(StartUnity.container);
            ConfigFile.Carregar();
            // Wait blocks start-up until the scripts finish, so a failing script throws here
            // before any form opens.
            StartUnity.container.Resolve<IVersaoBancoDadosService>().ExecutarScripts().Wait();
        }
    }
}
