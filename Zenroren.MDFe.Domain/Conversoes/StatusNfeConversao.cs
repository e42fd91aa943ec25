/*
 * Turns an integer status code into its Portuguese display label by matching it against EStatusNfe
 * members cast to int, in one switch with no shared state.
 */
using Zenroren.MDFe.Domain.Enums;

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
            // Starting from an empty string lets the default branch skip any assignment, so a
            // value with no matching case, including a negative one, comes back empty.
            string status = "";

            // Switching on the raw int lets callers pass stored numeric values without casting.
            // Each case label is an enum member cast to a constant, so two members sharing a value
            // would make duplicate labels and the file would not compile.
            switch (value)
            {
                // Cases mirror EStatusNfe; a new status there needs a case here or it shows as
                // empty.
                case (int)EStatusNfe.Verificada:
                    status = "Verificada";
                    break;
                case (int)EStatusNfe.CienciaOk:
                    status = "Ciência";
                    break;
                case (int)EStatusNfe.CienciaErro:
                    status = "Ciência Erro";
                    break;
                case (int)EStatusNfe.ConfirmacaoOk:
                    status = "Confirmação";
                    break;
                case (int)EStatusNfe.ConfirmacaoErro:
                    status = "Confirmação Erro";
                    break;
                case (int)EStatusNfe.DesconhecimentoOk:
                    status = "Desconhecimento";
                    break;
                case (int)EStatusNfe.DesconhecimentoErro:
                    status = "Desconhecimento Erro";
                    break;
                case (int)EStatusNfe.NaoRealizadaOk:
                    status = "Não Realizada";
                    break;
                case (int)EStatusNfe.NaoRealizadaErro:
                    status = "Não Realizada Erro";
                    break;
                case (int)EStatusNfe.NfeCartaCorrecaoOk:
                    status = "Carta Correção";
                    break;
                case (int)EStatusNfe.NfeCartaCorrecaoErro:
                    status = "Carta Correção Erro";
                    break;
                case (int)EStatusNfe.TeNfeCancelamentoOk:
                    status = "Cancelamento";
                    break;
                case (int)EStatusNfe.TeNfeCancelamentoErro:
                    status = "Cancelamento Erro";
                    break;
                case (int)EStatusNfe.TeNfeCancelamentoSubstituicaoOk:
                    status = "Cancelamento por Substituição";
                    break;
                case (int)EStatusNfe.TeNfeCancelamentoSubstituicaoErro:
                    status = "Cancelamento por Substituição Erro";
                    break;
                // The label drops the NFC-e prefix of the member name and shows only "Epec".
                case (int)EStatusNfe.NfceEpec:
                    status = "Epec";
                    break;
                case (int)EStatusNfe.Localizado:
                    status = "Localizado";
                    break;
                // Outros has its own explicit label, so it can be told apart on screen from an
                // unmatched code, which shows as empty.
                case (int)EStatusNfe.Outros:
                    status = "Outros";
                    break;
                default:
                    break;
            }

            // The result is never null, only a label or the empty string, so callers can use it
            // directly as display text.
            return status;
        }
    }
}
