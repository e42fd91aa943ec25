/*
 * Builds a Windows Forms screen whose constructor takes its services from a shared Unity
 * container, creates the designer controls and then runs a fixed series of setup calls that fill
 * the combo boxes, the grid and the status filter. Screen preferences come from a stored record
 * whose JSON is a list of entries, each with a description and a value. Each entry enables or
 * disables the first grid context menu item whose text contains that description. The
 * manifestation-type combo box is configured only after that loop. The start date filter is set
 * last, and then a first-time flag is raised.
 */
using Newtonsoft.Json;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Domain.Services;
using MiteZa;
using System;
using System.Linq;
using System.Windows.Forms;
using Unity;

namespace Zenroren.MDFe.Forms
{
    public partial class FrmManifestacaoNfe : Form
    {
        /// <summary>
        /// Unlike the service fields, this one is not readonly, so it can be assigned after
        /// construction.
        /// </summary>
        private ConfiguracaoGeral _configuracaoGeral;
        /// <summary>
        /// Every service below is resolved from the static StartUnity.container in the constructor
        /// instead of being passed in, so the container must have these registrations before this
        /// form is created.
        /// </summary>
        private readonly IEmpresaService _empresaService;
        private readonly INfeResumidaService _nfeResumidaService;
        private readonly IVerificacaoWebServiceService _verificacaoWebServiceService;
        private readonly IConfiguracaoGeralServico _configuracaoGeralServico;
        private readonly INotificacaoSistemaService _notificacaoSistemaService;
        private readonly IConfiguracaoTelaRepository _configTelaRepository;
        private readonly IContaUsuarioService _contaUsuarioService;
        /// <summary>
        /// Public and starts false; nothing shown here changes it.
        /// </summary>
        public bool todosMarcados = false;
        private FrmMain _formMain;
        private bool _maisFiltros;
        private bool primeiraVez;
        private bool mostrarEmpresa;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlTopo;
        private System.Windows.Forms.Label lblTituloForm;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.CheckBox ckbTodos;
        private System.Windows.Forms.ContextMenuStrip cmsDgv;
        private System.Windows.Forms.ToolStripMenuItem ciênciaDaEmissãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem confirmaçãoDaEmissãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem desconhecimentoDaOperaçãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem operaçãoNãoRealizadaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem baixaXMLToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox ptbSinc;
        private System.Windows.Forms.ComboBox cmbQtdPorPagina;
        private System.Windows.Forms.Button BtnSincronizar;
        private System.Windows.Forms.Panel pnlSubTopo;
        private System.Windows.Forms.Label label3;
        private SisTextBox txtPorChave;
        private System.Windows.Forms.Label label2;
        private SisComboBox cmbPorStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtEmissaoFinal;
        private System.Windows.Forms.DateTimePicker dtEmissaoInicial;
        private SisComboBox cmbEmpresa;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblQtdRegistros;
        private System.Windows.Forms.Label lblManifestacao;
        private System.Windows.Forms.ComboBox cmbManifestacao;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.PictureBox btnPesquisa;
        private System.Windows.Forms.PictureBox btnFilter;
        private System.Windows.Forms.PictureBox btnXmlPorChave;
        private System.Windows.Forms.ProgressBar progressProcesso;
        private System.Windows.Forms.Button btnDanfe;
        private System.Windows.Forms.Label lblVisualizadorNfeSemXML;
        private System.Windows.Forms.Button btnExportarXml;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ToolStripMenuItem exportarXMLToolStripMenuItem;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rdbEmpFiltroA3;
        private System.Windows.Forms.RadioButton rdbEmpFiltroA1;
        private System.Windows.Forms.RadioButton rdbEmpFiltroTodos;
        private System.Windows.Forms.PictureBox btnConfigTela;
        private System.Windows.Forms.Button BtnRelatorioDocumentos01;
        private System.Windows.Forms.ToolStripMenuItem copiarChaveToolStripMenuItem;
        private FastReport.DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn col_nfresumida_id;
        private System.Windows.Forms.DataGridViewCheckBoxColumn col_selecao;
        private System.Windows.Forms.DataGridViewButtonColumn col_situacao;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_status_nfe;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_eldevexManifestou;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_emitente;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_cnpj_dest;
        private System.Windows.Forms.DataGridViewCheckBoxColumn col_aut_xml;
        private System.Windows.Forms.DataGridViewCheckBoxColumn col_etiqueta;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_nr_nfe;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_data_emissao;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_valor_nfe;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_nsu;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_chave;
        private System.Windows.Forms.DataGridViewButtonColumn col_eventos;
        private System.Windows.Forms.DataGridViewButtonColumn col_visualizar_xml;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_objeto;

        /// <summary>
        /// Services are resolved before InitializeComponent, and the controls it creates must exist
        /// before any setup call below touches them.
        /// </summary>
        public FrmManifestacaoNfe(FrmMain formMain)
        {
            this._formMain = formMain;
            this._empresaService = StartUnity.container.Resolve<IEmpresaService>();
            this._nfeResumidaService = StartUnity.container.Resolve<INfeResumidaService>();
            this._verificacaoWebServiceService = StartUnity.container.Resolve<IVerificacaoWebServiceService>();
            this._configuracaoGeralServico = StartUnity.container.Resolve<IConfiguracaoGeralServico>();
            this._notificacaoSistemaService = StartUnity.container.Resolve<INotificacaoSistemaService>();
            this._configTelaRepository = StartUnity.container.Resolve<IConfiguracaoTelaRepository>();
            this._contaUsuarioService = StartUnity.container.Resolve<IContaUsuarioService>();
            InitializeComponent();
            this.ConfigurarMenuPesquisa();
            // ConfigurarTela is async void, so the constructor does not wait for it. If its first
            // await does not finish at once, the calls below run before the context menu and the
            // manifestation combo box are configured, and an exception thrown after that await
            // does not reach this constructor.
            this.ConfigurarTela();
            PreencherConfiguracaoGeral();
            ConfigurarComboboxEmpresas();
            PreencherEmpresas();
            PreencherGridPadrao();
            PreencherPorStatus();
            // The start date defaults to day 1 of the current month, read from one moment.
            var agora = DateTime.Now;
            // Only year and month are taken, so the time part is midnight; the end date picker is
            // not changed here.
            dtEmissaoInicial.Value = new DateTime(agora.Year, agora.Month, 1);
            // Raised only after every fill call and the start date are done, so it is still false
            // while they run.
            primeiraVez = true;
        }

        /// <summary>
        /// Reads the stored preferences, applies each entry to the grid context menu, then
        /// configures the manifestation-type combo box.
        /// </summary>
        public async void ConfigurarTela()
        {
            // Preferences for this screen are read from record 1. Without that record, or without
            // its item 1, the menu keeps its designer state.
            var configuracao = await _configTelaRepository.ObterPorId(1);

            // The item with Id 1 is picked before TrocarParentesPorChavesDosItens runs on the
            // record, and both steps are skipped when the record is null.
            var item = configuracao?.Itens.FirstOrDefault(x => x.Id == 1);
            configuracao?.TrocarParentesPorChavesDosItens();
            // A null item or null Json falls back to an empty JSON array, so the loop runs zero
            // times and every menu item keeps its current Enabled state.
            dynamic celulas = JsonConvert.DeserializeObject<object>(item?.Json ?? "[]");
            bool valor = false;
            foreach (dynamic celula in celulas)
            {
                // TryParse sets valor to false when the text is not a boolean, so an unreadable
                // value disables the matched item instead of leaving it as it was.
                bool.TryParse(celula.Valor.ToString(), out valor);
                ConfigurarContextMenu(celula.Descricao.ToString(), valor);
            }
            // Runs after the loop even when there are no entries, but only once the await above
            // has completed.
            ConfigurarComboboxTipoManifestacao();
        }
        /// <summary>
        /// Matches by case-sensitive substring, not equality. Only the first item in cmsDgv.Items
        /// whose text contains descricao is changed, and then the method returns. A description
        /// that matches no item changes nothing, and an empty description matches the first item.
        /// </summary>
        public void ConfigurarContextMenu(string descricao, bool valor)
        {
            foreach (var item in cmsDgv.Items)
            {
                // Each item is cast to ToolStripItem, the common base of menu items and
                // separators, so separators are compared as well.
                if (((System.Windows.Forms.ToolStripItem)item).Text.Contains(descricao))
                {
                    ((System.Windows.Forms.ToolStripItem)item).Enabled = valor;
                    return;
                }
            }
        }
    }
}
