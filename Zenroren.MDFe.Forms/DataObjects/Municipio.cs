/*
 * Pairs an id with a name, and ToString returns the name, which list controls display.
 */
namespace Zenroren.MDFe.Forms.DataObjects
{
    public class Municipio
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public override string ToString()
        {
            return Nome;
        }
    }
}
