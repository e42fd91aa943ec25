/*
 * Runs a tray app that watches folders for XML files and uploads new ones over HTTP. At startup
 * the constructor applies pending database scripts, shows the app version, fills both grids, hides
 * the window and runs one scan. VerificarEFazerUpload scans the folder list cached by
 * PreencherGridLocais, uploads each file not yet sent and records the outcome in
 * ArquivosLocalizados. The timer repeats that scan while the window is hidden, and Maximizar and
 * Minimizar switch the timer and tray icon together. One ContextApp instance serves every method
 * for the form's lifetime, so entities it tracks carry over between calls.
 */
using Microsoft.EntityFrameworkCore;
using Eldevex.Gerenciador.ApplicationsObjects;
using Eldevex.Gerenciador.Datas;
using Eldevex.Gerenciador.Models;

namespace Eldevex.Gerenciador;

/// <summary>
/// Main tray window: keeps the list of watched folders and the log of found XML files, and scans
/// and uploads on a timer while hidden.
/// </summary>
public class FrmMain : Form
{
    /// <summary>
    /// Shared by every query and save in this form. It is created in the constructor, so methods
    /// called before that line would find it null.
    /// </summary>
    ContextApp _cx;
    ContextVersao _cxVersao;
    /// <summary>
    /// Active folders cached by PreencherGridLocais and read by LocalizarArquivos. It stays null
    /// until the first fill.
    /// </summary>
    IEnumerable<ArquivoLocal> locais;
    AtualizacaoOnline atualizacaoOnline;

    private System.ComponentModel.IContainer components;
    private Panel panel1;
    private Button btnConfig;
    private DataGridView dgv;
    private PictureBox pictureBox1;
    private TextBox textBox1;
    private DataGridView dgvArquivos;
    private System.Windows.Forms.Timer timer;
    private NotifyIcon notifyIcon;
    private ContextMenuStrip cmsMenu;
    private ToolStripMenuItem abrirToolStripMenuItem;
    private ToolStripMenuItem fecharToolStripMenuItem;
    private Button btnLocalizar;
    private DataGridViewTextBoxColumn col_id;
    private DataGridViewTextBoxColumn col_local;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private DataGridViewButtonColumn col_btn_alterar;
    private DataGridViewButtonColumn col_btn_excluir;
    private DataGridViewTextBoxColumn col_obj;
    private DataGridViewTextBoxColumn col_id2;
    private DataGridViewTextBoxColumn col_data_loc;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    private DataGridViewTextBoxColumn col_status;
    private DataGridViewButtonColumn col_btn_alterar2;
    private DataGridViewButtonColumn col_btn_excluir2;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
    private GroupBox groupBox1;
    private Label label2;
    private Label label1;
    private Button btnDtDireita;
    private Button btnDtEsquerda;
    private Button btnFiltrarArquivos;
    private DateTimePicker dtpFinal;
    private DateTimePicker dtpInicial;

    public FrmMain()
    {
        InitializeComponent();
        try
        {
            // The default filter is the current month, for example 1 March to 31 March.
            // AddMonths(1).AddDays(-1) lands on the last day whatever the month's length.
            dtpInicial.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dtpFinal.Value = dtpInicial.Value.AddMonths(1).AddDays(-1);
            // Lets pending window messages run before the database work starts.
            Application.DoEvents();

            // The database script step comes first, so the version and grid queries below read the
            // database after any pending scripts have run.
            _cx = new ContextApp();

            _cxVersao = new ContextVersao();

            ExecutarScripts();
            atualizacaoOnline = new AtualizacaoOnline(this, _cx);
            // Passes the AtualizacaoVersao folder under the app's startup path.
            atualizacaoOnline.PrecisaExecutarExeParaAtualizar(Path.Combine(Application.StartupPath, "AtualizacaoVersao"));
            VisualizarVersaoApp();
            PreencherGridLocais();
            PreencherGridArquivos();

            // The app starts hidden in the tray. Minimizar turns the timer on, so scanning
            // continues without the window.
            WindowState = FormWindowState.Minimized;
            Minimizar();
            Application.DoEvents();
            // Runs one scan right away instead of waiting for the first timer tick.
            VerificarEFazerUpload();
        }
        catch (Exception ex)
        {
            // A failure in any step above skips the rest, including hiding the window and the
            // first scan. The error is only written to the log.
            GravarTxt(ex.ToString());
        }
    }

    public void ExecutarScripts()
    {
        List<Versao> scriptBds;
        try
        {
            // The stored Versao is the Id of the last script applied. Only scripts with a higher
            // Id are run, in Id order. First throws when the table has no row.
            var versaoBd = _cx.VersoesBancoDados.First();
            // Scripts are read from the separate version context and only applied against the app
            // database.
            scriptBds = _cxVersao.Versoes
                .AsNoTracking()
                .Where(x => x.Id > versaoBd.Versao)
                .OrderBy(x => x.Id)
                .ToList();

            // With nothing pending, no version row is written.
            if (scriptBds.Count == 0)
                return;

            foreach (var item in scriptBds)
            {
                // If a script throws, the loop stops and the catch logs it before SaveChanges, so
                // the stored version is not written.
                _cx.Database.ExecuteSqlRaw(item.Script);
                // After the loop, versaoBd holds the Id of the last script run. That value is
                // written back below.
                versaoBd.AlterarVersao(item.Id);
            }

            // Loads the version row again by its Id and stores the Id of the last script applied.
            var dbUp = _cx.VersoesBancoDados.First(x => x.Id == versaoBd.Id);
            dbUp.AlterarVersao(versaoBd.Versao);
            _cx.VersoesBancoDados.Update(dbUp);
            _cx.SaveChanges();
        }
        catch (Exception ex)
        {
            GravarTxt(ex.ToString());
        }
    }

    /// <summary>
    /// Writes the text to a file in a Logs folder beside the assembly. If that folder does not
    /// exist, the writer throws and the message only reaches the console.
    /// </summary>
    public void GravarTxt(string texto)
    {
        try
        {
            // The log name is the timestamp to the second, with no extension. A second log in the
            // same second replaces the first.
            string nomeTxt = DateTime.Now.ToString("yyyyMMddHHmmss");
            string projectPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string caminho = Path.Combine(Path.Combine(projectPath, "Logs"), nomeTxt);

            StreamWriter sw = new StreamWriter(caminho);
            sw.WriteLine(texto);
            sw.Close();
        }
        catch (Exception e)
        {
            Console.WriteLine("Exception: " + e.Message);
        }
        finally
        {
            // Runs on success and on failure alike.
            Console.WriteLine("Executing finally block.");
        }
    }

    public void PreencherGridLocais()
    {
        // LocalizarArquivos scans only this cached list. A folder added or deactivated takes
        // effect only after this refill.
        locais = _cx.ArquivosLocais
            .AsNoTracking()
            .Where(x => x.Ativo)
            .ToList();

        // Clearing first keeps a refill from doubling the rows.
        dgv.Rows.Clear();
        // The values follow the column order set in InitializeComponent: hidden id, folder, status
        // text, two button captions, and the entity in the hidden Obj column.
        foreach (var item in locais)
            dgv.Rows.Add(
              item.Id
            , item.Local
            , Directory.Exists(item.Local) ? "Ok" : "Inválido"
            , "Alterar"
            , "Excluir"
            , item
            );
    }

    public void PreencherGridArquivos()
    {
        // The date part is compared against the picker values, whose defaults are at midnight.
        // This keeps the whole final day in range.
        var arquivos = _cx.ArquivosLocalizados
            .AsNoTracking()
            .Where(x => x.Ativo && x.DataCadastro.Date >= dtpInicial.Value && x.DataCadastro.Date <= dtpFinal.Value)
            .OrderByDescending(o => o.Id)
            .ToList();

        // Same clear-then-refill pattern as the folders grid. The values again follow the column
        // order, with the entity last.
        dgvArquivos.Rows.Clear();
        foreach (var item in arquivos)
        {
            // Shows the last retransmission if there is one, otherwise the first transmission.
            // When neither is set, TryParse fails and dt stays DateTime.MinValue.
            DateTime.TryParse((item.DataUltimaRetransmissao.HasValue ? item.DataUltimaRetransmissao : item.DataTransmissao).ToString(), out DateTime dt);
            // The status cell joins the status name and a date, for example "Transmitido" plus a
            // dd/MM/yyyy HH:mm time. With no transmission date it shows DateTime.MinValue in that
            // format.
            dgvArquivos.Rows.Add(
              item.Id
            , item.DataCadastro.ToString("dd/MM/yyyy HH:mm")
            , item.NomeCaminho
            , $"{item.Status} {dt.ToString("dd/MM/yyyy HH:mm")}"
            , "Alterar"
            , "Excluir"
            , item
            );
        }
    }

    /// <summary>
    /// Returns full paths of matching files across all cached folders, in folder order.
    /// </summary>
    public IEnumerable<string> LocalizarArquivos()
    {
        ICollection<string> arquivos = new List<string>();
        foreach (var local in locais)
        {
            // Missing folders are skipped silently. The folders grid shows them as "Inválido".
            if (!Directory.Exists(local.Local))
                continue;

            // The search includes every subfolder of each watched folder.
            var files = Directory.GetFiles(local.Local, "*.xml", SearchOption.AllDirectories);
            foreach (var arq in files)
            {
                // Every XML file is read in full on each pass. Only files whose text contains
                // "Id=" are kept.
                var txtArq = File.ReadAllText(arq);
                if (txtArq.IndexOf("Id=") < 0)
                    continue;

                arquivos.Add(arq);
            }
        }

        return arquivos;
    }

    public void VerificarEFazerUpload()
    {
        var arquivos = LocalizarArquivos();
        // Snapshot of active records taken once per pass and not tracked. It is used only for the
        // already-sent check.
        var arquivosLocalizados = _cx.ArquivosLocalizados.AsNoTracking().Where(x => x.Ativo).ToList();

        foreach (var arquivo in arquivos)
        {
            // Matching is by file name only, not by path. A same-named file in another folder
            // counts as already sent. Records still marked NaoTransmitido do not block a retry.
            var arqJaTransmitido = arquivosLocalizados.Any(x => x.Ativo && x.Status != StatusArquivoLocalizado.NaoTransmitido && (x.Nome == Path.GetFileName(arquivo)));

            if (arqJaTransmitido)
                continue;

            // A file whose upload failed before keeps its record, which this pass updates.
            var arqEncontrado = _cx.ArquivosLocalizados.FirstOrDefault(x => x.Ativo && x.Status == StatusArquivoLocalizado.NaoTransmitido && x.NomeCaminho == arquivo) ?? new ArquivoLocalizado(arquivo);
            try
            {
                // The record's own path and name are sent, so a reused record uploads the path it
                // holds.
                UploadFile(arqEncontrado.NomeCaminho, arqEncontrado.Nome);
                arqEncontrado.Transmitir();
                // Update attaches both a newly built record and a reused one. Nothing reaches the
                // database until SaveChanges after the loop.
                _cx.ArquivosLocalizados.Update(arqEncontrado);

            }
            catch (Exception)
            {
                // A failed upload is still recorded, without Transmitir, so its status stays
                // untransmitted and it is tried again on the next pass.
                _cx.ArquivosLocalizados.Update(arqEncontrado);
            }
        }
        // All records of this pass, new or updated, are saved in one call after the loop.
        _cx.SaveChanges();
        // Refreshes the files grid so this pass's records show.
        PreencherGridArquivos();
    }

    public void VisualizarVersaoApp()
    {
        // First throws when the table is empty. At startup the constructor's catch handles that.
        var versao = _cx.VersoesApp.AsNoTracking().First();
        // Appends to the current title, so each call adds another version suffix.
        Text += " vs " + versao.ObterVersaoFormatada();
    }

    #region VERIFICAR ARQUIVOS            

    /// <summary>
    /// Sends one multipart POST with two parts, a FileName text field and the file content under
    /// formFile. The reply body is read and not used.
    /// </summary>
    void UploadFile(string caminhoArquivo, string fileName)
    {
        var sToken = "bearer <API_TOKEN>";
        var sUrl = "https://files-api.example/api/v1/recepcao-arquivos/upload";

        // The file stays open until the request completes, because the stream content reads from
        // it during the send.
        using (FileStream stream = File.OpenRead(caminhoArquivo))
        {
            var formData = new MultipartFormDataContent();

            formData.Add(new StringContent(fileName), "FileName");
            formData.Add(new StreamContent(stream), "formFile", fileName);
            // A new client is made and disposed for each upload.
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Add("Authorization", sToken);
                // Blocks the UI thread until the reply arrives. An error status throws too, so it
                // reaches the caller's catch like connection or file errors.
                var con = client.PostAsync(sUrl, formData).Result.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
            }
        }
    }

    public void Baixar()
    {
        using (var client = new HttpClient())
        {
            var respTxt = client.GetStringAsync("https://files-api.example/api/v1/recepcao-arquivos/baixar-por-chave/00000000000000000000000000000000000000000000");
            respTxt.Wait();
            if (respTxt.Status != TaskStatus.RanToCompletion)
                return;

            var textista = respTxt.Result;
        }
    }
    #endregion

    /// <summary>
    /// Shows the window and moves control from the tray back to the user.
    /// </summary>
    public void Maximizar()
    {
        Show();
        WindowState = FormWindowState.Maximized;
        notifyIcon.Visible = false;
        // The timer runs only while the window is hidden, so showing the window pauses automatic
        // scans.
        timer.Enabled = false;
    }

    /// <summary>
    /// Hides the window, shows the tray icon and restarts the timer that drives automatic scans.
    /// </summary>
    public async void Minimizar()
    {
        Hide();
        WindowState = FormWindowState.Minimized;
        notifyIcon.Visible = true;
        timer.Enabled = true;
    }

    #region EVENTOS
    /// <summary>
    /// After the dialog closes, refills the cached folder list so the next scan sees any change.
    /// </summary>
    private void BtnConfig_Click(object sender, EventArgs e)
    {
        new FrmLocal(0).ShowDialog();
        PreencherGridLocais();
    }

    private async void Dgv_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (dgv.CurrentRow == null)
            return;

        // The id comes from the hidden ID column. If it does not parse, id is 0.
        int.TryParse(dgv.CurrentRow.Cells[col_id.Name].Value.ToString(), out int id);
        if (dgv.Columns[e.ColumnIndex].Name == col_btn_alterar.Name)
        {
            new FrmLocal(id).ShowDialog();
        }
        else if (dgv.Columns[e.ColumnIndex].Name == col_btn_excluir.Name)
        {
            // Reads through the shared context, so the entity is tracked and the later Update and
            // save act on that same instance.
            var localExcluido = await _cx.ArquivosLocais.FirstOrDefaultAsync(x => x.Id == id);
            if (MensagemTelaWindowsForms.Confirmacao("Confirma exclusão de: " + localExcluido.Local))
            {
                // Deletion is soft: the row is deactivated, and the queries keep only Ativo rows.
                localExcluido.Desativar();
                _cx.ArquivosLocais.Update(localExcluido);
                await _cx.SaveChangesAsync();
            }
        }

        // Runs after either button, including after the edit dialog, so the grid and the scan
        // cache stay current.
        PreencherGridLocais();
    }

    private async void DgvArquivos_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (dgvArquivos.CurrentRow == null)
            return;

        // The row is resolved from the hidden ID column before the clicked column is checked.
        int.TryParse(dgvArquivos.CurrentRow.Cells[col_id2.Name].Value.ToString(), out int id);
        var arqLocalizado = await _cx.ArquivosLocalizados.FirstOrDefaultAsync(x => x.Id == id);

        if (dgvArquivos.Columns[e.ColumnIndex].Name == col_btn_alterar2.Name)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.FileName = arqLocalizado.NomeCaminho;
                openFileDialog.Multiselect = false;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Points the record at the path chosen in the dialog. The first selected name
                    // is used because Multiselect is off.
                    arqLocalizado.Alterar(openFileDialog.FileNames[0]);
                    _cx.Update(arqLocalizado);
                    await _cx.SaveChangesAsync();
                }
            }
        }
        else if (dgvArquivos.Columns[e.ColumnIndex].Name == col_btn_excluir2.Name)
        {
            if (MensagemTelaWindowsForms.Confirmacao("Confirma exclusão de: " + arqLocalizado.Nome))
            {
                arqLocalizado.Desativar();
                _cx.ArquivosLocalizados.Update(arqLocalizado);
                await _cx.SaveChangesAsync();
            }
        }
        // Refreshes after every click so edits and deactivations show at once.
        PreencherGridArquivos();
    }

    /// <summary>
    /// Fires every 50 seconds (Interval 50000), and only while the form is in the tray.
    /// </summary>
    private void Timer_Tick(object sender, EventArgs e)
    {
        try
        {
            // Disabling during the scan restarts the interval count when the scan ends. The
            // finally block turns the timer back on even if the scan throws.
            timer.Enabled = false;
            VerificarEFazerUpload();
        }
        finally
        {
            timer.Enabled = true;
        }
    }

    #endregion

    #region EVENTOS REDUZIR PARA DOCK

    private void FrmMain_Resize(object sender, EventArgs e)
    {
        // Maximizing from the taskbar goes through Maximizar too, which hides the tray icon and
        // stops the timer.
        if (WindowState == FormWindowState.Maximized)
            Maximizar();
    }

    private void AbrirToolStripMenuItem_Click(object sender, EventArgs e)
    {
        Maximizar();
    }

    private void FecharToolStripMenuItem_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void NotifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        Maximizar();
    }
    #endregion

    /// <summary>
    /// A manual scan also works while the window is shown and the timer is off.
    /// </summary>
    private void BtnLocalizar_Click(object sender, EventArgs e)
    {
        VerificarEFazerUpload();
    }

    private void BtnDtEsquerda_Click(object sender, EventArgs e)
    {
        // Moves back one month. The end date is recomputed from the new start, so 1 February gives
        // 28 or 29 February.
        dtpInicial.Value = dtpInicial.Value.AddMonths(-1);
        dtpFinal.Value = dtpInicial.Value.AddMonths(1).AddDays(-1);
        PreencherGridArquivos();
    }

    private void BtnDtDireita_Click(object sender, EventArgs e)
    {
        // Moves forward one month and again derives the end date from the new start.
        dtpInicial.Value = dtpInicial.Value.AddMonths(1);
        dtpFinal.Value = dtpInicial.Value.AddMonths(1).AddDays(-1);
        PreencherGridArquivos();
    }

    private void BtnFiltrarArquivos_Click(object sender, EventArgs e)
    {
        // Reapplies whatever dates are currently in the pickers.
        PreencherGridArquivos();
    }

    protected override void Dispose(bool disposing)
    {
        // The timer, tray icon and menu were created with the components container, so they are
        // disposed here.
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout and wires the events. The timer starts enabled with a 50000 ms interval,
    /// so it runs from construction until Maximizar turns it off. The column order set here must
    /// match the order of values in the two grid fill methods.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
        var estiloAlternadoLocais = new DataGridViewCellStyle();
        var estiloCabecalhoLocais = new DataGridViewCellStyle();
        var estiloCelulaLocais = new DataGridViewCellStyle();
        var estiloAlternadoArquivos = new DataGridViewCellStyle();
        var estiloCabecalhoArquivos = new DataGridViewCellStyle();
        var estiloCelulaArquivos = new DataGridViewCellStyle();
        panel1 = new Panel();
        groupBox1 = new GroupBox();
        btnDtDireita = new Button();
        btnDtEsquerda = new Button();
        btnFiltrarArquivos = new Button();
        dtpFinal = new DateTimePicker();
        dtpInicial = new DateTimePicker();
        label2 = new Label();
        label1 = new Label();
        btnLocalizar = new Button();
        textBox1 = new TextBox();
        pictureBox1 = new PictureBox();
        btnConfig = new Button();
        dgv = new DataGridView();
        col_id = new DataGridViewTextBoxColumn();
        col_local = new DataGridViewTextBoxColumn();
        dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
        col_btn_alterar = new DataGridViewButtonColumn();
        col_btn_excluir = new DataGridViewButtonColumn();
        col_obj = new DataGridViewTextBoxColumn();
        dgvArquivos = new DataGridView();
        col_id2 = new DataGridViewTextBoxColumn();
        col_data_loc = new DataGridViewTextBoxColumn();
        dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
        col_status = new DataGridViewTextBoxColumn();
        col_btn_alterar2 = new DataGridViewButtonColumn();
        col_btn_excluir2 = new DataGridViewButtonColumn();
        dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
        timer = new System.Windows.Forms.Timer(components);
        notifyIcon = new NotifyIcon(components);
        cmsMenu = new ContextMenuStrip(components);
        abrirToolStripMenuItem = new ToolStripMenuItem();
        fecharToolStripMenuItem = new ToolStripMenuItem();
        panel1.SuspendLayout();
        groupBox1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
        ((System.ComponentModel.ISupportInitialize)dgvArquivos).BeginInit();
        cmsMenu.SuspendLayout();
        SuspendLayout();
        // 
        // panel1
        // 
        panel1.BackColor = SystemColors.Window;
        panel1.Controls.Add(groupBox1);
        panel1.Controls.Add(btnLocalizar);
        panel1.Controls.Add(textBox1);
        panel1.Controls.Add(pictureBox1);
        panel1.Controls.Add(btnConfig);
        panel1.Dock = DockStyle.Top;
        panel1.Location = new Point(0, 0);
        panel1.Name = "panel1";
        panel1.Size = new Size(934, 93);
        panel1.TabIndex = 2;
        // 
        // groupBox1
        // 
        groupBox1.Controls.Add(btnDtDireita);
        groupBox1.Controls.Add(btnDtEsquerda);
        groupBox1.Controls.Add(btnFiltrarArquivos);
        groupBox1.Controls.Add(dtpFinal);
        groupBox1.Controls.Add(dtpInicial);
        groupBox1.Controls.Add(label2);
        groupBox1.Controls.Add(label1);
        groupBox1.Location = new Point(239, 0);
        groupBox1.Name = "groupBox1";
        groupBox1.Size = new Size(382, 90);
        groupBox1.TabIndex = 7;
        groupBox1.TabStop = false;
        groupBox1.Text = "  Filtros de Arquivos ";
        // 
        // btnDtDireita
        // 
        btnDtDireita.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnDtDireita.Cursor = Cursors.Hand;
        btnDtDireita.FlatStyle = FlatStyle.Flat;
        btnDtDireita.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point);
        btnDtDireita.ForeColor = Color.Gainsboro;
        btnDtDireita.Image = (Image)resources.GetObject("btnDtDireita.Image");
        btnDtDireita.Location = new Point(241, 47);
        btnDtDireita.Name = "btnDtDireita";
        btnDtDireita.Size = new Size(40, 30);
        btnDtDireita.TabIndex = 12;
        btnDtDireita.UseVisualStyleBackColor = false;
        btnDtDireita.Click += BtnDtDireita_Click;
        // 
        // btnDtEsquerda
        // 
        btnDtEsquerda.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnDtEsquerda.Cursor = Cursors.Hand;
        btnDtEsquerda.FlatStyle = FlatStyle.Flat;
        btnDtEsquerda.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point);
        btnDtEsquerda.ForeColor = Color.Gainsboro;
        btnDtEsquerda.Image = (Image)resources.GetObject("btnDtEsquerda.Image");
        btnDtEsquerda.Location = new Point(7, 47);
        btnDtEsquerda.Name = "btnDtEsquerda";
        btnDtEsquerda.Size = new Size(40, 30);
        btnDtEsquerda.TabIndex = 11;
        btnDtEsquerda.UseVisualStyleBackColor = false;
        btnDtEsquerda.Click += BtnDtEsquerda_Click;
        // 
        // btnFiltrarArquivos
        // 
        btnFiltrarArquivos.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnFiltrarArquivos.AutoSize = true;
        btnFiltrarArquivos.BackColor = SystemColors.ControlDarkDark;
        btnFiltrarArquivos.Cursor = Cursors.Hand;
        btnFiltrarArquivos.FlatStyle = FlatStyle.Flat;
        btnFiltrarArquivos.Font = new Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point);
        btnFiltrarArquivos.ForeColor = Color.Gainsboro;
        btnFiltrarArquivos.Location = new Point(293, 47);
        btnFiltrarArquivos.Name = "btnFiltrarArquivos";
        btnFiltrarArquivos.Size = new Size(83, 31);
        btnFiltrarArquivos.TabIndex = 10;
        btnFiltrarArquivos.Text = "FILTRAR";
        btnFiltrarArquivos.UseVisualStyleBackColor = false;
        btnFiltrarArquivos.Click += BtnFiltrarArquivos_Click;
        // 
        // dtpFinal
        // 
        dtpFinal.Format = DateTimePickerFormat.Short;
        dtpFinal.Location = new Point(148, 50);
        dtpFinal.Name = "dtpFinal";
        dtpFinal.Size = new Size(89, 23);
        dtpFinal.TabIndex = 9;
        // 
        // dtpInicial
        // 
        dtpInicial.Format = DateTimePickerFormat.Short;
        dtpInicial.Location = new Point(51, 50);
        dtpInicial.Name = "dtpInicial";
        dtpInicial.Size = new Size(89, 23);
        dtpInicial.TabIndex = 8;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Location = new Point(141, 32);
        label2.Name = "label2";
        label2.Size = new Size(59, 15);
        label2.TabIndex = 7;
        label2.Text = "Data Final";
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new Point(44, 32);
        label1.Name = "label1";
        label1.Size = new Size(65, 15);
        label1.TabIndex = 6;
        label1.Text = "Data Inicial";
        // 
        // btnLocalizar
        // 
        btnLocalizar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnLocalizar.AutoSize = true;
        btnLocalizar.BackColor = Color.DarkGreen;
        btnLocalizar.Cursor = Cursors.Hand;
        btnLocalizar.FlatStyle = FlatStyle.Flat;
        btnLocalizar.Font = new Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point);
        btnLocalizar.ForeColor = Color.Gainsboro;
        btnLocalizar.Location = new Point(804, 59);
        btnLocalizar.Name = "btnLocalizar";
        btnLocalizar.Size = new Size(127, 31);
        btnLocalizar.TabIndex = 6;
        btnLocalizar.Text = "LOCALIZAR";
        btnLocalizar.UseVisualStyleBackColor = false;
        btnLocalizar.Click += BtnLocalizar_Click;
        // 
        // textBox1
        // 
        textBox1.BorderStyle = BorderStyle.None;
        textBox1.ForeColor = Color.Navy;
        textBox1.Location = new Point(146, 9);
        textBox1.Name = "textBox1";
        textBox1.Size = new Size(87, 16);
        textBox1.TabIndex = 5;
        textBox1.Text = "(00) 5555-0100";
        // 
        // pictureBox1
        // 
        pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
        pictureBox1.Location = new Point(4, 4);
        pictureBox1.Name = "pictureBox1";
        pictureBox1.Size = new Size(229, 78);
        pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
        pictureBox1.TabIndex = 4;
        pictureBox1.TabStop = false;
        // 
        // btnConfig
        // 
        btnConfig.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnConfig.AutoSize = true;
        btnConfig.BackColor = SystemColors.Highlight;
        btnConfig.Cursor = Cursors.Hand;
        btnConfig.FlatStyle = FlatStyle.Flat;
        btnConfig.Font = new Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point);
        btnConfig.ForeColor = Color.Gainsboro;
        btnConfig.Location = new Point(695, 59);
        btnConfig.Name = "btnConfig";
        btnConfig.Size = new Size(103, 31);
        btnConfig.TabIndex = 2;
        btnConfig.Text = "NOVO";
        btnConfig.UseVisualStyleBackColor = false;
        btnConfig.Click += BtnConfig_Click;
        // 
        // dgv
        // 
        dgv.AllowUserToAddRows = false;
        estiloAlternadoLocais.BackColor = Color.Gainsboro;
        dgv.AlternatingRowsDefaultCellStyle = estiloAlternadoLocais;
        dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dgv.BackgroundColor = SystemColors.Window;
        dgv.BorderStyle = BorderStyle.Fixed3D;
        dgv.CellBorderStyle = DataGridViewCellBorderStyle.None;
        dgv.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
        estiloCabecalhoLocais.Alignment = DataGridViewContentAlignment.MiddleLeft;
        estiloCabecalhoLocais.BackColor = SystemColors.ControlDarkDark;
        estiloCabecalhoLocais.Font = new Font("Segoe UI Semibold", 10F, FontStyle.Bold, GraphicsUnit.Point);
        estiloCabecalhoLocais.ForeColor = SystemColors.Window;
        estiloCabecalhoLocais.SelectionBackColor = SystemColors.WindowFrame;
        estiloCabecalhoLocais.SelectionForeColor = SystemColors.HighlightText;
        estiloCabecalhoLocais.WrapMode = DataGridViewTriState.True;
        dgv.ColumnHeadersDefaultCellStyle = estiloCabecalhoLocais;
        dgv.ColumnHeadersHeight = 25;
        dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        dgv.Columns.AddRange(new DataGridViewColumn[] { col_id, col_local, dataGridViewTextBoxColumn1, col_btn_alterar, col_btn_excluir, col_obj });
        dgv.Cursor = Cursors.Hand;
        estiloCelulaLocais.Alignment = DataGridViewContentAlignment.MiddleLeft;
        estiloCelulaLocais.BackColor = SystemColors.Window;
        estiloCelulaLocais.Font = new Font("Segoe UI Semibold", 10F, FontStyle.Regular, GraphicsUnit.Point);
        estiloCelulaLocais.ForeColor = Color.FromArgb(37, 46, 59);
        estiloCelulaLocais.SelectionBackColor = SystemColors.Highlight;
        estiloCelulaLocais.SelectionForeColor = SystemColors.HighlightText;
        estiloCelulaLocais.WrapMode = DataGridViewTriState.False;
        dgv.DefaultCellStyle = estiloCelulaLocais;
        dgv.Dock = DockStyle.Top;
        dgv.EnableHeadersVisualStyles = false;
        dgv.Location = new Point(0, 93);
        dgv.Name = "dgv";
        dgv.ReadOnly = true;
        dgv.RowHeadersVisible = false;
        dgv.RowTemplate.Height = 25;
        dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        dgv.Size = new Size(934, 108);
        dgv.TabIndex = 3;
        dgv.CellClick += Dgv_CellClick;
        // 
        // col_id
        // 
        col_id.HeaderText = "ID";
        col_id.Name = "col_id";
        col_id.ReadOnly = true;
        col_id.Visible = false;
        // 
        // col_local
        // 
        col_local.FillWeight = 500F;
        col_local.HeaderText = "LOCAIS DE VERIFICAÇÕES";
        col_local.Name = "col_local";
        col_local.ReadOnly = true;
        // 
        // dataGridViewTextBoxColumn1
        // 
        dataGridViewTextBoxColumn1.FillWeight = 150F;
        dataGridViewTextBoxColumn1.HeaderText = "STATUS";
        dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
        dataGridViewTextBoxColumn1.ReadOnly = true;
        // 
        // col_btn_alterar
        // 
        col_btn_alterar.HeaderText = "";
        col_btn_alterar.Name = "col_btn_alterar";
        col_btn_alterar.ReadOnly = true;
        col_btn_alterar.Resizable = DataGridViewTriState.True;
        // 
        // col_btn_excluir
        // 
        col_btn_excluir.HeaderText = "";
        col_btn_excluir.Name = "col_btn_excluir";
        col_btn_excluir.ReadOnly = true;
        col_btn_excluir.Resizable = DataGridViewTriState.True;
        // 
        // col_obj
        // 
        col_obj.HeaderText = "Obj";
        col_obj.Name = "col_obj";
        col_obj.ReadOnly = true;
        col_obj.Visible = false;
        // 
        // dgvArquivos
        // 
        dgvArquivos.AllowUserToAddRows = false;
        estiloAlternadoArquivos.BackColor = Color.Gainsboro;
        dgvArquivos.AlternatingRowsDefaultCellStyle = estiloAlternadoArquivos;
        dgvArquivos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dgvArquivos.BackgroundColor = SystemColors.Window;
        dgvArquivos.BorderStyle = BorderStyle.Fixed3D;
        dgvArquivos.CellBorderStyle = DataGridViewCellBorderStyle.None;
        dgvArquivos.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
        estiloCabecalhoArquivos.Alignment = DataGridViewContentAlignment.MiddleLeft;
        estiloCabecalhoArquivos.BackColor = SystemColors.ControlDarkDark;
        estiloCabecalhoArquivos.Font = new Font("Segoe UI Semibold", 10F, FontStyle.Bold, GraphicsUnit.Point);
        estiloCabecalhoArquivos.ForeColor = SystemColors.Window;
        estiloCabecalhoArquivos.SelectionBackColor = SystemColors.WindowFrame;
        estiloCabecalhoArquivos.SelectionForeColor = SystemColors.HighlightText;
        estiloCabecalhoArquivos.WrapMode = DataGridViewTriState.True;
        dgvArquivos.ColumnHeadersDefaultCellStyle = estiloCabecalhoArquivos;
        dgvArquivos.ColumnHeadersHeight = 25;
        dgvArquivos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        dgvArquivos.Columns.AddRange(new DataGridViewColumn[] { col_id2, col_data_loc, dataGridViewTextBoxColumn2, col_status, col_btn_alterar2, col_btn_excluir2, dataGridViewTextBoxColumn3 });
        dgvArquivos.Cursor = Cursors.Hand;
        estiloCelulaArquivos.Alignment = DataGridViewContentAlignment.MiddleLeft;
        estiloCelulaArquivos.BackColor = SystemColors.Window;
        estiloCelulaArquivos.Font = new Font("Segoe UI Semibold", 8F, FontStyle.Regular, GraphicsUnit.Point);
        estiloCelulaArquivos.ForeColor = Color.FromArgb(37, 46, 59);
        estiloCelulaArquivos.SelectionBackColor = SystemColors.Highlight;
        estiloCelulaArquivos.SelectionForeColor = SystemColors.HighlightText;
        estiloCelulaArquivos.WrapMode = DataGridViewTriState.False;
        dgvArquivos.DefaultCellStyle = estiloCelulaArquivos;
        dgvArquivos.Dock = DockStyle.Fill;
        dgvArquivos.EnableHeadersVisualStyles = false;
        dgvArquivos.Location = new Point(0, 201);
        dgvArquivos.Name = "dgvArquivos";
        dgvArquivos.ReadOnly = true;
        dgvArquivos.RowHeadersVisible = false;
        dgvArquivos.RowTemplate.Height = 25;
        dgvArquivos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        dgvArquivos.Size = new Size(934, 260);
        dgvArquivos.TabIndex = 4;
        dgvArquivos.CellClick += DgvArquivos_CellClick;
        // 
        // col_id2
        // 
        col_id2.HeaderText = "ID";
        col_id2.Name = "col_id2";
        col_id2.ReadOnly = true;
        col_id2.Visible = false;
        // 
        // col_data_loc
        // 
        col_data_loc.FillWeight = 120F;
        col_data_loc.HeaderText = "LOCALIZADO";
        col_data_loc.Name = "col_data_loc";
        col_data_loc.ReadOnly = true;
        // 
        // dataGridViewTextBoxColumn2
        // 
        dataGridViewTextBoxColumn2.FillWeight = 500F;
        dataGridViewTextBoxColumn2.HeaderText = "ARQUIVOS (LOCALIZADOS)";
        dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
        dataGridViewTextBoxColumn2.ReadOnly = true;
        // 
        // col_status
        // 
        col_status.FillWeight = 160F;
        col_status.HeaderText = "STATUS";
        col_status.Name = "col_status";
        col_status.ReadOnly = true;
        // 
        // col_btn_alterar2
        // 
        col_btn_alterar2.HeaderText = "";
        col_btn_alterar2.Name = "col_btn_alterar2";
        col_btn_alterar2.ReadOnly = true;
        col_btn_alterar2.Resizable = DataGridViewTriState.True;
        // 
        // col_btn_excluir2
        // 
        col_btn_excluir2.HeaderText = "";
        col_btn_excluir2.Name = "col_btn_excluir2";
        col_btn_excluir2.ReadOnly = true;
        col_btn_excluir2.Resizable = DataGridViewTriState.True;
        // 
        // dataGridViewTextBoxColumn3
        // 
        dataGridViewTextBoxColumn3.HeaderText = "Obj";
        dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
        dataGridViewTextBoxColumn3.ReadOnly = true;
        dataGridViewTextBoxColumn3.Visible = false;
        // 
        // timer
        // 
        timer.Enabled = true;
        timer.Interval = 50000;
        timer.Tick += Timer_Tick;
        // 
        // notifyIcon
        // 
        notifyIcon.ContextMenuStrip = cmsMenu;
        notifyIcon.Icon = (Icon)resources.GetObject("notifyIcon.Icon");
        notifyIcon.Text = "Enviar Xml";
        notifyIcon.Visible = true;
        notifyIcon.MouseDoubleClick += NotifyIcon_MouseDoubleClick;
        // 
        // cmsMenu
        // 
        cmsMenu.Items.AddRange(new ToolStripItem[] { abrirToolStripMenuItem, fecharToolStripMenuItem });
        cmsMenu.Name = "cmsMenu";
        cmsMenu.Size = new Size(110, 48);
        // 
        // abrirToolStripMenuItem
        // 
        abrirToolStripMenuItem.Name = "abrirToolStripMenuItem";
        abrirToolStripMenuItem.Size = new Size(109, 22);
        abrirToolStripMenuItem.Text = "Abrir";
        abrirToolStripMenuItem.Click += AbrirToolStripMenuItem_Click;
        // 
        // fecharToolStripMenuItem
        // 
        fecharToolStripMenuItem.Name = "fecharToolStripMenuItem";
        fecharToolStripMenuItem.Size = new Size(109, 22);
        fecharToolStripMenuItem.Text = "Fechar";
        fecharToolStripMenuItem.Click += FecharToolStripMenuItem_Click;
        // 
        // FrmMain
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(934, 461);
        Controls.Add(dgvArquivos);
        Controls.Add(dgv);
        Controls.Add(panel1);
        Icon = (Icon)resources.GetObject("$this.Icon");
        Name = "FrmMain";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Gerenciador de arquivos XMLs.";
        Resize += FrmMain_Resize;
        panel1.ResumeLayout(false);
        panel1.PerformLayout();
        groupBox1.ResumeLayout(false);
        groupBox1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
        ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
        ((System.ComponentModel.ISupportInitialize)dgvArquivos).EndInit();
        cmsMenu.ResumeLayout(false);
        ResumeLayout(false);
    }
}
