/*
 * Builds and reads a base-62 serial code. geraID derives a number from the client and program
 * names and the two ids. encriptaZenroren joins a two-digit month, a four-digit year and that
 * nine-digit number into one 15-digit decimal, then writes it with base10To62. decriptaZenroren
 * reverses the base conversion and restores the 15-digit decimal text.
 */
using System;

namespace ClProtecaoZenroren
{
    public class Protecao
    {

        /// <summary>
        /// Maps a digit 0–61 to its base-62 character; for example, 10 gives "A" and 36 gives "a".
        /// </summary>
        private static string rBase62(int iNumB10)
        {
            return "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz".Substring(iNumB10, 1);
        }
        private static int rBase10(string sNumB62)
        {
            return "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz".IndexOf(sNumB62);
        }


        private static string base10To62(long i64NumB10)
        {
            string stringSaida = "";
            // Peels off remainders from the lowest digit upward and prepends each one, so 62 gives
            // "10". An input of 0 skips the loop and yields "0".
            while (i64NumB10 >= 62)
            {
                stringSaida = rBase62((int)(i64NumB10 % 62)) + stringSaida;
                i64NumB10 = long.Parse((Math.Truncate((double)(i64NumB10 / 62))).ToString());
            }
            stringSaida = rBase62((int)i64NumB10) + stringSaida;
            return stringSaida;

        }

        private static double base62To10(string sNumB62)
        {
            int iPos;
            int iSize = sNumB62.Trim().Length - 1;
            double dRetorno = 0;
            for (iPos = 0; iPos < iSize; iPos++)
            {
                int iVal = rBase10(sNumB62.Substring(iPos, 1));
                dRetorno += iVal * Math.Pow(62, (iSize - iPos));
            }
            dRetorno +=rBase10(sNumB62.Substring(iPos, 1));
            return dRetorno;

        }
        
        public static Double geraID(int iIDPrograma, int iIDCliente, string sCliente, string sPrograma)
        {
            int cont = 0;
            Double numProg = 0;
            string  s11 = (sCliente.Length > 50 ? sCliente.Substring(0, 50) : sCliente).PadRight(50, ' ') +
                (sPrograma.Length > 50 ? sPrograma.Substring(0, 50) : sPrograma).PadRight(50, ' ');
            // Only the first 80 characters are summed: the 50 padded client characters and the
            // first 30 of the program name.
            for (; cont < 80; cont++) { numProg = numProg + Convert.ToChar(s11.Substring(cont, 1).ToString()); }
            numProg = numProg * iIDPrograma * iIDCliente;
            // The cap keeps the ID within the nine digits that the "000000000" format expects.
            if (numProg > 999999999) { throw new System.Exception("Número de série alto."); }
            return numProg;
        }

        // Gera número de série do programa modelo Zenroren
        public static string encriptaZenroren(int idZenroren, int idCliente, string nomeCliente, string nomePrograma, int mes, int ano)
        {
            String id10 = (Math.Truncate(geraID(idZenroren, idCliente, nomeCliente, nomePrograma))).ToString("000000000");
            return base10To62(long.Parse(mes.ToString("00") + ano.ToString("0000") +id10));
        }

        public static string decriptaZenroren(string sCodigo)
        {
            string sRetorno = base62To10(sCodigo).ToString();
            int iInc;
            // Puts back the leading zero lost for months below 10, so the month again fills the
            // first two digits.
            int iSize = 15 - sRetorno.TrimEnd().Length;
            for (iInc = 0; iInc < iSize; iInc++)
            {
                sRetorno = "0" + sRetorno; 
            }

            return sRetorno;
        }
    }
}
