/*
 * Record of one web service check for a company, used to throttle checks. A new check is allowed
 * only after 70 minutes have passed since this record's DataCadastro. Elapsed time is read from
 * the same local clock Entity uses to stamp DataCadastro. Factory creates records without
 * validating, and Validate only requires a nonzero EmpresaId.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.DataObjects;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using System;

namespace Zenroren.MDFe.Domain.Models
{
    public class VerificacaoWebService : Entity, IValidatable, IAggregateRoot
    {
        /// <summary>
        /// Shared by the permission check and the remaining-time text, so changing it moves both.
        /// </summary>
        public static readonly TimeSpan TempoEntreAsConsultas = TimeSpan.FromMinutes(70);

        public static class Factory
        {
            /// <summary>
            /// Cria um novo objeto de verificação do Web Service
            /// </summary>
            /// <param name="empresaId">Id da empresa que emitiu o app</param>
            /// <param name="tipoAmbiente">Tipo ambiente que está executando</param>
            /// <param name="tipoVerificacao">Tipo de verificação se foi manual ou automático</param>
            /// <param name="modeloDocumento">Modelo do Documento da NFe, MDFe, CTe</param>
            /// <returns>VerificacaoWebService</returns>
            public static VerificacaoWebService Create(int empresaId, ETipoAmbiente tipoAmbiente, ETipoVerificacao tipoVerificacao, int modeloDocumento)
            {
                return new VerificacaoWebService(empresaId, tipoAmbiente, tipoVerificacao, modeloDocumento);
            }
        }

        protected VerificacaoWebService() { }

        private VerificacaoWebService(int empresaId, ETipoAmbiente tipoAmbiente, ETipoVerificacao tipoVerificacao, int modeloDocumento)
        {
            EmpresaId = empresaId;
            TipoAmbiente = tipoAmbiente;
            TipoVerificacao = tipoVerificacao;
            ModeloDocumento = modeloDocumento;
        }

        public int EmpresaId { get; private set; }
        public ETipoAmbiente TipoAmbiente { get; private set; }
        public ETipoVerificacao TipoVerificacao { get; private set; }
        public int ModeloDocumento { get; private set; }

        public Empresa Empresa { get; set; }

        public void Validate()
        {
            AddNotifications(new Contract()
                .IsFalse(EmpresaId == 0, "EmpresaId", "Informe uma empresa para verificação webservice")
            );
        }

        /// <summary>
        /// Computed fresh from DateTime.Now on every call, so the result grows between calls.
        /// </summary>
        public TimeSpan CalcularTempoDaVerificacao()
        {
            return DateTime.Now.Subtract(DataCadastro);
        }

        /// <summary>
        /// The comparison is strict, so at exactly 70 minutes the answer is still false; a record
        /// stamped at 10:00 allows a new check only after 11:10.
        /// </summary>
        public bool PodeFazerNovaVerificacaoWebService()
        {
            return CalcularTempoDaVerificacao() > TempoEntreAsConsultas;
        }

        /// <summary>
        /// After 25 minutes elapsed this gives "45". N0 rounds, so 44.6 shows as "45", and once the
        /// limit has passed the value is negative: 80 minutes elapsed gives "-10".
        /// </summary>
        public string TempoRestanteEmMinutosParaProximaVerificacao()
        {
            return TempoEntreAsConsultas.Subtract(CalcularTempoDaVerificacao()).TotalMinutes.ToString("N0");
        }
    }
}
