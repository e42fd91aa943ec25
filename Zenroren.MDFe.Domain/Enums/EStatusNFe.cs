/*
 * Processing status of a summarized NF-e. Verificada (0) is what NfeResumida assigns at creation,
 * most later steps pair an Ok with an Erro value, and Localizado and Outros sit apart at 98 and
 * 99.
 */
namespace Zenroren.MDFe.Domain.Enums
{
    public enum EStatusNfe
    {
        Verificada = 0,
        CienciaOk = 1,
        CienciaErro = 2,
        ConfirmacaoOk = 3,
        ConfirmacaoErro = 4,
        DesconhecimentoOk = 5,
        DesconhecimentoErro = 6,
        NaoRealizadaOk = 7,
        NaoRealizadaErro = 8,
        NfeCartaCorrecaoOk = 11,
        NfeCartaCorrecaoErro = 12,
        TeNfeCancelamentoOk = 13,
        TeNfeCancelamentoErro = 14,
        TeNfeCancelamentoSubstituicaoOk = 15,
        TeNfeCancelamentoSubstituicaoErro = 16,
        NfceEpec = 17,
        Localizado = 98,
        Outros = 99
    }
}
