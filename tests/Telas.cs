using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zenroren.MDFe.Forms;

namespace Zenroren.Tests
{
    /// <summary>What the screen tests share: a control or FrmMain's page by name or type, a message box's text, and a run that answers dialogs.</summary>
    internal static class Telas
    {
        public static T Controle<T>(Control pai, string nome) where T : Control => (T)pai.Controls.Find(nome, true).Single();

        public static T Pagina<T>(Form frm) where T : Form => frm.Controls.Find("pnlConteudo", true).Single().Controls.OfType<T>().Single();

        /// <summary>A mouse click on a control that has no PerformClick (a box, a label, a picture).</summary>
        public static void Clique(Control controle) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(controle, new object[] { EventArgs.Empty });

        /// <summary>The text of a message box as Mono shows it, or null for any other form.</summary>
        public static string Mensagem(Form form) =>
            (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form);

        /// <summary>Runs what the awaits of the forms' async void handlers left queued.</summary>
        public static void Bombear()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        public static List<string> Rodar(Action acao, Func<List<string>, bool> pronto = null, Func<Form, bool> tratar = null) =>
            Rodar(() => { acao(); return Task.FromResult(0); }, pronto, tratar);

        /// <summary>
        /// Runs acao on this thread with the forms' message loop pumped until it and the handlers it started are
        /// done (or pronto says so; 60 s at most), listing each modal form it opens: a message box by its text,
        /// the XML viewer by its XML, the notification viewer by its lines, another form by its name. Each is
        /// closed, unless it is no message box and tratar answers it (it is then handed over once).
        /// </summary>
        public static List<string> Rodar(Func<Task> acao, Func<List<string>, bool> pronto = null, Func<Form, bool> tratar = null)
        {
            var abertos = Application.OpenForms.Cast<Form>().ToList();
            var tratados = new HashSet<Form>();
            var dialogos = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Except(abertos).Where(f => f.Modal && !tratados.Contains(f)).ToList())
                    {
                        var texto = Mensagem(form);
                        if (texto != null)
                            dialogos.Add(texto);
                        else if (form is FrmVisualizarXml)
                            dialogos.Add(form.Name + " " + Controle<TextBox>(form, "txtXml").Text);
                        else if (form is FrmVisualizadorNotificacoesErros)
                            dialogos.AddRange(Controle<ListBox>(form, "lstNotificacoes").Items.Cast<string>());
                        else
                            dialogos.Add(form.Name);

                        if (texto == null && tratar != null && tratar(form))
                            tratados.Add(form);
                        else
                            form.Close();
                    }
                };
                timer.Start();
                var tarefa = acao();
                var limite = DateTime.Now.AddSeconds(60);
                var calmo = 0;
                while (DateTime.Now < limite && (!tarefa.IsCompleted || (pronto != null ? !pronto(dialogos) : calmo++ < 30)))
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                if (!tarefa.IsCompleted || (pronto != null && !pronto(dialogos)))
                    throw new TimeoutException(string.Join(" | ", dialogos));
                tarefa.GetAwaiter().GetResult();
            }
            return dialogos;
        }
    }
}
