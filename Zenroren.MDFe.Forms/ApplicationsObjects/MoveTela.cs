/*
 * Lets the user drag a form by holding the left button on a label. The constructor hooks the
 * label's mouse events. Mouse-down records the grab point and sets a flag, mouse-move moves the
 * form while the flag is set, and mouse-up clears it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Zenroren.MDFe.Forms.ApplicationsObjects
{
    public class MoveTela
    {
        private Form formRecebido;
        private Label labelTitulo;

        public MoveTela(Label label, Form form)
        {
            formRecebido = form;
            labelTitulo = label;
            labelTitulo.MouseDown += LabelTitulo_MouseDown;
            labelTitulo.MouseMove += LabelTitulo_MouseMove;
            labelTitulo.MouseUp += LabelTitulo_MouseUp;
        }

        /// <summary>
        /// Shared by the three handlers, and true from a left-button press until its release.
        /// </summary>
        private bool mouseClicked = false;
        /// <summary>
        /// The grab point in the label's own coordinates, captured at mouse-down.
        /// </summary>
        private Point clickedAt;

        private void LabelTitulo_MouseUp(object sender, MouseEventArgs e)
        {
            mouseClicked = false;
        }

        private void LabelTitulo_MouseMove(object sender, MouseEventArgs e)
        {
            // Cursor.Position is in screen coordinates, and subtracting the grab offset keeps the
            // same point under the pointer. For example, a cursor at (500, 300) with a grab at
            // (40, 10) puts the form at (460, 290).
            if (mouseClicked)
            {
                //mudou a posição, faz o codigo...
                formRecebido.Location = new Point(Cursor.Position.X - clickedAt.X,
                                                Cursor.Position.Y - clickedAt.Y); //atualiza a posição
            } //fim if
        }

        private void LabelTitulo_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) //caso seja diferente do botão esquerdo, siga em frente
                return;

            //pegar posicao e arrastar
            mouseClicked = true;
            clickedAt = e.Location;
        }
    }
}
