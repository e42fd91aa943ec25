namespace Zenroren.MDFe.Domain.Conversoes
{
    /// <summary>
    /// Maps EStatusNfe numeric values to display text.
    /// </summary>
    public static class StatusNfeConversao
    {
        /// <summary>
        /// Takes the int value of EStatusNfe; codes 9, 10 and any value outside the list return an
        /// empty string.
        /// </summary>
        public static string ObterDescricao(int value)
        {
            string status = "";

            switch (value)
            {
                // Cases mirror EStatusNfe; a new status there needs a case here or it shows as
                // empty.
                case 0:
                    status = "Verificada";
                    break;
                case 1:
                    status = "Ciência";
                    break;
                case 2:
                    status = "Ciência Erro";
                    break;
                case 3:
                    status = "Confirmação";
                    break;
                case 4:
                    status = "Confirmação Erro";
                    break;
                case 5:
                    status = "Desconhecimento";
                    break;
                case 6:
                    status = "Desconhecimento Erro";
                    break;
                case 7:
                    status = "Não Realizada";
                    break;
                case 8:
                    status = "Não Realizada Erro";
                    break;
                // Numbering jumps from 8 to 11, matching the gap in EStatusNfe.
                case 11:
                    status = "Carta Correção";
                    break;
                case 12:
                    status = "Carta Correção Erro";
                    break;
                case 13:
                    status = "Cancelamento";
                    break;
                case 14:
                    status = "Cancelamento Erro";
                    break;
                case 15:
                    status = "Cancelamento por Substituição";
                    break;
                case 16:
                    status = "Cancelamento por Substituição Erro";
                    break;
                case 17:
                    status = "Epec";
                    break;
                // 98 and 99 sit apart from the event codes, as in EStatusNfe.
                case 98:
                    status = "Localizado";
                    break;
                case 99:
                    status = "Outros";
                    break;
                default:
                    break;
            }

            return status;
        }
    }
}
