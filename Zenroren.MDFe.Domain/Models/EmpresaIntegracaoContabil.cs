/*
 * Links a company to an accounting company, with a flag saying whether the integration is active;
 * it is validated as soon as Factory.Create builds it.
 */
using Flunt.Notifications;
using Flunt.Validations;

namespace Zenroren.MDFe.Domain.Models
{
    public class EmpresaIntegracaoContabil : Notifiable, IValidatable
    {
        protected EmpresaIntegracaoContabil() { }

        private EmpresaIntegracaoContabil(
            int contabilEmpresaId,
            bool integracaoContabilAtiva
            )
        {
            ContabilEmpresaId = contabilEmpresaId;
            IntegracaoContabilAtiva = integracaoContabilAtiva;
            Validate();
        }


        public int ContabilEmpresaId { get; private set; }
        public bool IntegracaoContabilAtiva { get; private set; }


        public void Validate()
        {
            // An id is needed only while the integration is active: (0, true) gets the
            // notification, while (0, false) and (7, true) do not.
            if (IntegracaoContabilAtiva && ContabilEmpresaId == 0)
            {
                AddNotification("ContabilEmpresaId", "Empresa não informada, campo obrigátorio");
            }
        }

        public static class Factory
        {
            public static EmpresaIntegracaoContabil Create(int contabilEmpresaId, bool integracaoContabilAtiva)
            {
                return new EmpresaIntegracaoContabil(contabilEmpresaId, integracaoContabilAtiva);
            }
        }
    }
}
