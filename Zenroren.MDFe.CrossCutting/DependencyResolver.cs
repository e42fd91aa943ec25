/*
 * Wires the application's object graph into a Unity container by mapping repository and service
 * interfaces to concrete classes and registering one shared data context. Callers pass a container
 * to Resolve, and that must happen before any of these interfaces is resolved from it.
 * Repositories and services use a hierarchical lifetime, so each container, and each child
 * container made from it, holds its own instance. The data context is a singleton.
 */
using Zenroren.Contabil.Integracao.Datas.Repositories;
using Zenroren.MDFe.Data;
using Zenroren.MDFe.Data.Repositories;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Services;
using System;
using Unity;
using Unity.Lifetime;

namespace Zenroren.MDFe.CrossCutting
{
    public class DependencyResolver
    {
        /// <summary>
        /// Only adds registrations and resolves nothing, so the order of the calls below does not
        /// affect wiring, because Unity builds each constructor's dependencies when something is
        /// resolved. Registering the same interface again without a name replaces the earlier
        /// default mapping.
        /// </summary>
        public static void Resolve(UnityContainer container)
        {
            // As a singleton, the same context instance comes back on every resolution from this
            // container or its children, so all repositories share it whatever their own lifetime.
            container.RegisterSingleton<Data.AppContext, Data.AppContext>();

            #region Repositories
            // HierarchicalLifetimeManager caches one instance per container. Resolving twice from
            // the same container returns the same object, while a child created with
            // CreateChildContainer gets a fresh one, which is disposed along with that child.
            container.RegisterType<IControleSistemaRetornoRepository, ControleSistemaRetornoRepository>(new HierarchicalLifetimeManager());
            container.RegisterType<IEmpresaRepository, EmpresaRepository>(new HierarchicalLifetimeManager());
            container.RegisterType<INfeResumidaRepository, NfeResumidaRepository>(new HierarchicalLifetimeManager());
            container.RegisterType<IVerificacaoWebServiceRepository, VerificacaoWebServiceRepository>(new HierarchicalLifetimeManager());
            container.RegisterType<IContaUsuarioRepository, ContaUsuarioRepository>(new HierarchicalLifetimeManager());
            container.RegisterType<IVersaoBancoDadosRepository, VersaoBancoDadosRepository>(new HierarchicalLifetimeManager());
            container.RegisterType<IVersoesRepository, VersoesRepository>(new HierarchicalLifetimeManager());
            container.RegisterType<ICteResumidoRepository, CteResumidoRepository>(new HierarchicalLifetimeManager());
            container.RegisterType<IConfiguracaoGeralRepository, ConfiguracaoGeralRepository>(new HierarchicalLifetimeManager());
            container.RegisterType<IEmailControleEnvioRepository, EmailControleEnvioRepository>(new HierarchicalLifetimeManager());
            container.RegisterType<INotificacaoSistemaRepository, NotificacaoSistemaRepository>(new HierarchicalLifetimeManager());
            container.RegisterType<INfeResumidaSaidaRepository, NfeResumidaSaidaRepository>(new HierarchicalLifetimeManager());
            container.RegisterType<ICteResumidaSaidaRepository, CteResumidaSaidaRepository>(new HierarchicalLifetimeManager());
            container.RegisterType<IEtiquetaDfeRepository, EtiquetaDfeRepository>(new HierarchicalLifetimeManager());
            container.RegisterType<IRegistroRepository, RegistroRepository>(new HierarchicalLifetimeManager());
            container.RegisterType<IPdfPGDasRepository, PdfPGDasRepository>(new HierarchicalLifetimeManager());
            container.RegisterType<IEmailConfiguracaoRepository, EmailConfiguracaoRepository>(new HierarchicalLifetimeManager());
            container.RegisterType<IConfiguracaoTelaRepository, ConfiguracaoTelaRepository>(new HierarchicalLifetimeManager());
            #endregion

            #region Services
            // Services share the repositories' per-container lifetime, so a service resolved in a
            // child container receives that child's repository instances.
            container.RegisterType<IEmpresaService, EmpresaService>(new HierarchicalLifetimeManager());
            container.RegisterType<INfeResumidaService, NfeResumidaService>(new HierarchicalLifetimeManager());
            container.RegisterType<IVerificacaoWebServiceService, VerificacaoWebServiceService>(new HierarchicalLifetimeManager());
            container.RegisterType<IContaUsuarioService, ContaUsuarioService>(new HierarchicalLifetimeManager());
            container.RegisterType<IVersaoBancoDadosService, VersaoBancoDadosService>(new HierarchicalLifetimeManager());
            container.RegisterType<ICteResumidoService, CteResumidoService>(new HierarchicalLifetimeManager());
            container.RegisterType<IConfiguracaoGeralServico, ConfiguracaoGeralServico>(new HierarchicalLifetimeManager());
            container.RegisterType<IEnvioEmailXmlService, EnvioEmailXmlService>(new HierarchicalLifetimeManager());
            container.RegisterType<INotificacaoSistemaService, NotificacaoSistemaService>(new HierarchicalLifetimeManager());
            container.RegisterType<IEnvioEmailPDFPGDASService, EnvioEmailPDFPGDASService>(new HierarchicalLifetimeManager());
            #endregion

            #region Contabil Integração

            // These two repositories come from the Zenroren.Contabil.Integracao.Datas.Repositories
            // namespace imported above, not the MDFe data project. They are registered into the
            // same container with the same lifetime.
            container.RegisterType<IEmpresaContabilRepository, EmpresaContabilRepository>(new HierarchicalLifetimeManager());
            container.RegisterType<INfeBuscaManifestoRepository, NfeBuscaManifestoRepository>(new HierarchicalLifetimeManager());

            #endregion
        }
    }
}
