/*
 * Starts the program by running FrmMain as its main window.
 */
namespace Eldevex.Gerenciador;

static class Program
{
    [STAThread]
    static void Main() => Application.Run(new FrmMain());
}
