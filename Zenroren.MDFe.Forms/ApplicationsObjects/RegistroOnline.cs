/*
 * Plain holder for a registration key, a system name and two integers. The empty constructor
 * leaves the strings null and the integers zero.
 */
namespace Zenroren.MDFe.Forms.ApplicationsObjects
{
    public class RegistroOnline
    {
        public RegistroOnline()
        {

        }

        public RegistroOnline(string chaveRegistro, string sistemaNome, int pid, int cid)
        {
            ChaveRegistro = chaveRegistro;
            SistemaNome = sistemaNome;
            Pid = pid;
            Cid = cid;
        }

        public string ChaveRegistro { get; set; }
        public string SistemaNome { get; set; }
        public int Pid { get; set; }
        public int Cid { get; set; }
    }
}
