using Zenroren.MDFe.Domain.DataObjects;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Domain.Services;
using Zenroren.MDFe.Forms.ApplicationsObjects;
using Zenroren.MDFe.Forms.Reports.Dtos;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Zenroren.MDFe.Forms
{
    public partial class FrmManifestacaoNfe : Form
    {
        private async void BtnRelatorioDocumentos01_Click(object sender, EventArgs e)
        {
            progressProcesso.Minimum = 0;
            progressProcesso.Value = 0;
            progressProcesso.Visible = true;
            try
            {
                var dataInicio = this.dtEmissaoInicial.Value;
                var dataFim = this.dtEmissaoFinal.Value;

                var conta = await _contaUsuarioService.ObterTodos();

                var lista = await _nfeResumidaService
                       .ObterPorEmpresaEPeriodo(ObterEmpresaSelecionada().Id, dataInicio, dataFim);
                if (lista.Count() == 0)
                {
                    MensagemTelaWindowsForms.Alerta("Não existem NF-e neste perido e empresa selecionada!");
                    return;
                }

                progressProcesso.Maximum = lista.Count();
                List<EldeVex001> lstDsEldevex001 = new List<EldeVex001>();

                foreach (var nf in lista)
                {
                    progressProcesso.Value++;

                    lstDsEldevex001.Add(new EldeVex001(
                        // dados dos parametros do relatorio
                        conta.FirstOrDefault().DocumentoEmpresa.Numero,
                        nf.Empresa.Documento.NumeroFormatado,
                        nf.Empresa.Nome,
                        dataInicio.ToShortDateString(),
                        dataFim.ToShortDateString(),

                        // Caneçalho da nota fiscal
                        nf.Emitente.Nome,
                        nf.ChaveNfe.Numero,
                        nf.DataHoraEmissao.ToShortDateString(),
                        nf.Valor,
                        nf.NSU.ToString(),
                        nf.ChaveNfe.Chave,

                        // Situação do XML da NF-e
                        string.IsNullOrEmpty(nf.CaminhoXml) ?
                              (nf.Situacao == ESituacaoNFe.Autorizada ? "Aguard. XML" : "Sem XML")
                            : "Baixado"
                    ));
                }

                // String path para gerar relatorios com base no projeto
                var startupPath = Path.GetDirectoryName(Application.ExecutablePath);
                string path = Path.Combine(startupPath, "Reports", "Eldevex001.rdlc");

                var lr = new Microsoft.Reporting.WebForms.LocalReport();
                using (FileStream fs = File.OpenRead(path))
                {
                    lr.LoadReportDefinition(fs);
                }


                lr.DataSources.Add(new Microsoft.Reporting.WebForms.ReportDataSource("DsEldevex001", lstDsEldevex001));


                string deviceInfo =
                "<DeviceInfo>\r\n" +
                "                        <EmbedFonts>None</EmbedFonts>\r\n" +
                "                       </DeviceInfo>";
                var renderedBytes = lr.Render("PDF", deviceInfo);

                var file = Path.Combine(startupPath, "Temps", $"Eldevex001.PDF");

                if (!Directory.Exists(Path.GetDirectoryName(file)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                }
                using (var fs = new FileStream(file, FileMode.Create))
                {
                    fs.Write(renderedBytes, 0, renderedBytes.Length);
                    fs.Close();
                }

                ArquivoVisualizar.Visualizar(file);


            }
            catch (Exception ex)
            {
                MensagemTelaWindowsForms.Erro("Não foi possivel gerar relatório: \n" + ex.Message);

            }
            finally
            {
                progressProcesso.Visible = false;
            }

        }

        private void CoiarChaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(ObterNfesSelecionadasDoGrid(true).FirstOrDefault().ChaveNfe.Chave);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
