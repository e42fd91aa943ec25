-- Schema of Banco\\data.db (AppContext) as the mappings in src/Mappings make it (EF Core's
-- GenerateCreateScript), followed by the rows the program expects to find. The build runs it
-- through sqlite3 (Zenroren.MDFe.Data.targets).
CREATE TABLE "ConfiguracaoGeral" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ConfiguracaoGeral" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "CaminhoSalvarXml" TEXT NOT NULL,
    "CaminhoSchemas" TEXT NOT NULL,
    "CaminhoDownloadDAS" TEXT NULL,
    "TimeOut" INTEGER NOT NULL,
    "SecurityProtocolType" INTEGER NOT NULL,
    "MenuLateralAberto" INTEGER NOT NULL,
    "SempreVisualizarNaBarraTarefaz" INTEGER NOT NULL,
    "EmailEnvioXmls" TEXT NULL,
    "EmailEnvioAutomatico" INTEGER NOT NULL,
    "SalvarTodosDfesBaixados" INTEGER NOT NULL,
    "ForcarVisualizarZenrorenId" INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE "ConfiguracaoTela" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ConfiguracaoTela" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "Descricao" TEXT NOT NULL
);

CREATE TABLE "ContaUsuario" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ContaUsuario" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "Nome" varchar(100) NOT NULL,
    "Cargo" varchar(100) NOT NULL,
    "Telefone" varchar(20) NULL,
    "Email" varchar(150) NULL,
    "NomeEmpresa" varchar(100) NOT NULL,
    "DocumentoEmpresa" varchar(20) NULL,
    "Uf" varchar(2) NOT NULL,
    "Municipio" varchar(100) NOT NULL,
    "RevendaId" INTEGER NOT NULL,
    "ClienteId" INTEGER NOT NULL,
    "RevendaMiraId" INTEGER NOT NULL,
    "ClienteMiraId" INTEGER NOT NULL,
    "NomeRegistro" varchar(150) NULL,
    "Sincronizacao" INTEGER NOT NULL
);

CREATE TABLE "EmailConfiguracao" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_EmailConfiguracao" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "Email" varchar(100) NOT NULL,
    "Senha" varchar(100) NOT NULL,
    "Smtp" varchar(100) NULL,
    "Porta" varchar(100) NULL,
    "Ssl" INTEGER NOT NULL,
    "Tls" INTEGER NOT NULL
);

CREATE TABLE "EmailControleEnvio" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_EmailControleEnvio" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "EmailDestinatario" TEXT NOT NULL,
    "FoiEnviadoAutomaticamente" INTEGER NOT NULL,
    "MesReferencia" INTEGER NOT NULL,
    "AnoReferencia" INTEGER NOT NULL,
    "EmpresaId" INTEGER NOT NULL,
    "QuantidadeXmlEnviados" INTEGER NOT NULL,
    "Chaves" TEXT NOT NULL
);

CREATE TABLE "Empresa" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_Empresa" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "Documento" varchar(15) NULL,
    "Nome" varchar(60) NOT NULL,
    "UF" varchar(2) NOT NULL,
    "NumeroSerieCertificado" varchar(50) NULL,
    "CaminhoCertificado" varchar(300) NULL,
    "Senha" varchar(50) NULL,
    "TipoCertificado" INTEGER NULL,
    "DataValidade" TEXT NULL,
    "SincronizarNFeAutomaticamente" INTEGER NULL,
    "ManifestarCienciaAutomaticamente" INTEGER NULL,
    "BaixarXmlComAutorizacaoAutXML" INTEGER NULL,
    "TipoAmbiente" INTEGER NULL,
    "SincronizarCTeAutomaticamente" INTEGER NULL,
    "SincronizaNfe" INTEGER NULL,
    "SincronizaCte" INTEGER NULL,
    "SincronizaPGDas" INTEGER NULL,
    "UltimoNsuNfe" INTEGER NULL DEFAULT 0,
    "UltimoNsuCte" INTEGER NULL DEFAULT 0,
    "EmailEnvioXmls" TEXT NULL,
    "BaixarXmlComAutorizacaoTransp" INTEGER NULL,
    "CaminhoNfeSaida" TEXT NULL,
    "CaminhoCteSaida" TEXT NULL,
    "ContabilEmpresaId" INTEGER NULL,
    "IntegracaoContabilAtiva" INTEGER NULL
);

CREATE TABLE "EtiquetaDfe" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_EtiquetaDfe" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "Descricao" varchar(100) NOT NULL,
    "CorFundo" varchar(50) NULL,
    "CorLetra" varchar(50) NULL
);

CREATE TABLE "NFeErroWebService" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_NFeErroWebService" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "Ativo" INTEGER NOT NULL,
    "Descricao" varchar(100) NOT NULL,
    "Grupo" varchar(100) NOT NULL
);

CREATE TABLE "NotificacaoSistema" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_NotificacaoSistema" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "EmpresaId" INTEGER NOT NULL,
    "Titulo" TEXT NOT NULL,
    "Descricao" TEXT NOT NULL,
    "Tipo" INTEGER NOT NULL,
    "FoiResolvido" INTEGER NOT NULL,
    "DescricaoResolucao" TEXT NULL
);

CREATE TABLE "PdfPGDas" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_PdfPGDas" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "NumeroDocumento" varchar(100) NOT NULL,
    "Documento" varchar(15) NULL,
    "RazaoSocial" varchar(100) NULL,
    "DataPeriodoApuracao" TEXT NOT NULL,
    "DataVencimento" TEXT NOT NULL,
    "ValorDocumento" TEXT NOT NULL,
    "CaminhoNomeArquivo" varchar(100) NULL,
    "CaminhoNomeArquivoRenomeado" varchar(100) NULL,
    "FoiIdentificado" INTEGER NOT NULL,
    "FoiEnviadoEmail" INTEGER NOT NULL,
    "Arquivo" BLOB NULL
);

CREATE TABLE "Registro" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_Registro" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "NumeroRegistro" VARCHAR(50) NULL,
    "Demostracao" INTEGER NOT NULL
);

CREATE TABLE "VersaoApp" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_VersaoApp" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "Versao" INTEGER NOT NULL
);

CREATE TABLE "VersaoBancoDados" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_VersaoBancoDados" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "Versao" INTEGER NOT NULL
);

CREATE TABLE "Versoes" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_Versoes" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "Ativo" INTEGER NOT NULL,
    "Script" BLOB_TEXT NOT NULL
);

CREATE TABLE "ConfiguracaoTelaItem" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ConfiguracaoTelaItem" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "ConfiguracaoTelaId" INTEGER NOT NULL,
    "Descricao" varchar(100) NULL,
    "Json" TEXT NOT NULL,
    CONSTRAINT "FK_ConfiguracaoTelaItem_ConfiguracaoTela_ConfiguracaoTelaId" FOREIGN KEY ("ConfiguracaoTelaId") REFERENCES "ConfiguracaoTela" ("Id") ON DELETE CASCADE
);

CREATE TABLE "CteResumidoSaida" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_CteResumidoSaida" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "EmpresaId" INTEGER NOT NULL,
    "ChaveCte" varchar(50) NULL,
    "DataHoraEmissao" TEXT NOT NULL,
    "ValorCte" TEXT NOT NULL,
    "Situacao" INTEGER NOT NULL,
    "TipoAmbiente" INTEGER NOT NULL,
    "Xml" varchar(100) NULL,
    "DataCancelamento" TEXT NULL,
    "XmlCancelamento" varchar(100) NULL,
    CONSTRAINT "FK_CteResumidoSaida_Empresa_EmpresaId" FOREIGN KEY ("EmpresaId") REFERENCES "Empresa" ("Id") ON DELETE CASCADE
);

CREATE TABLE "NfeResumidaSaida" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_NfeResumidaSaida" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "EmpresaId" INTEGER NOT NULL,
    "ChaveNfe" varchar(50) NULL,
    "DataHoraEmissao" TEXT NOT NULL,
    "Valor" TEXT NOT NULL,
    "Situacao" INTEGER NOT NULL,
    "TipoAmbiente" INTEGER NOT NULL,
    "Xml" varchar(100) NULL,
    "DataCancelamento" TEXT NULL,
    "XmlCancelamento" varchar(100) NULL,
    CONSTRAINT "FK_NfeResumidaSaida_Empresa_EmpresaId" FOREIGN KEY ("EmpresaId") REFERENCES "Empresa" ("Id") ON DELETE CASCADE
);

CREATE TABLE "VerificacaoWebService" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_VerificacaoWebService" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "EmpresaId" INTEGER NOT NULL,
    "TipoAmbiente" INTEGER NOT NULL,
    "TipoVerificacao" INTEGER NOT NULL,
    "ModeloDocumento" INTEGER NOT NULL,
    CONSTRAINT "FK_VerificacaoWebService_Empresa_EmpresaId" FOREIGN KEY ("EmpresaId") REFERENCES "Empresa" ("Id") ON DELETE CASCADE
);

CREATE TABLE "CteResumido" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_CteResumido" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "NSU" INTEGER NOT NULL,
    "EmpresaId" INTEGER NOT NULL,
    "EtiquetaDfeId" INTEGER NULL,
    "Versao" TEXT NOT NULL,
    "ChaveCte" varchar(50) NULL,
    "CNPJ" varchar(15) NULL,
    "CPF" varchar(12) NULL,
    "Nome" varchar(60) NULL,
    "IE" varchar(15) NULL,
    "DataHoraEmissao" TEXT NOT NULL,
    "TipoOperacaoNF" INTEGER NOT NULL,
    "ValorCte" TEXT NOT NULL,
    "DataHoraRecibo" TEXT NOT NULL,
    "NumeroProtocolo" INTEGER NOT NULL,
    "SituacaoNFe" INTEGER NOT NULL,
    "TipoAmbiente" INTEGER NOT NULL,
    "CaminhoXml" varchar(100) NULL,
    CONSTRAINT "FK_CteResumido_Empresa_EmpresaId" FOREIGN KEY ("EmpresaId") REFERENCES "Empresa" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_CteResumido_EtiquetaDfe_EtiquetaDfeId" FOREIGN KEY ("EtiquetaDfeId") REFERENCES "EtiquetaDfe" ("Id") ON DELETE RESTRICT
);

CREATE TABLE "NfeResumida" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_NfeResumida" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "NSU" INTEGER NOT NULL,
    "EmpresaId" INTEGER NOT NULL,
    "EtiquetaDfeId" INTEGER NULL,
    "ChaveNfe" varchar(50) NULL,
    "EmitenteNome" varchar(120) NULL,
    "EmitenteIE" varchar(20) NULL,
    "DestinatarioDocumento" varchar(20) NULL,
    "DestinatarioNome" varchar(120) NULL,
    "DataHoraEmissao" TEXT NOT NULL,
    "Valor" TEXT NOT NULL,
    "Situacao" INTEGER NOT NULL,
    "TipoAmbiente" INTEGER NOT NULL,
    "Status" INTEGER NOT NULL,
    "CaminhoXml" varchar(100) NULL,
    "EhAutXml" INTEGER NOT NULL,
    "EhTransp" INTEGER NOT NULL,
    "ManifestadaPor" INTEGER NOT NULL,
    CONSTRAINT "FK_NfeResumida_Empresa_EmpresaId" FOREIGN KEY ("EmpresaId") REFERENCES "Empresa" ("Id") ON DELETE CASCADE,
    CONSTRAINT "FK_NfeResumida_EtiquetaDfe_EtiquetaDfeId" FOREIGN KEY ("EtiquetaDfeId") REFERENCES "EtiquetaDfe" ("Id") ON DELETE RESTRICT
);

CREATE TABLE "PdfPGDasControleEmail" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_PdfPGDasControleEmail" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "PdfPGDasId" INTEGER NOT NULL,
    "EmpresaId" INTEGER NOT NULL,
    "Observacao" TEXT NULL,
    "EnviadoComSucesso" INTEGER NOT NULL,
    CONSTRAINT "FK_PdfPGDasControleEmail_PdfPGDas_PdfPGDasId" FOREIGN KEY ("PdfPGDasId") REFERENCES "PdfPGDas" ("Id") ON DELETE CASCADE
);

CREATE TABLE "CteResumidoXml" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_CteResumidoXml" PRIMARY KEY AUTOINCREMENT,
    "Xml" varchar(100) NOT NULL,
    "CteResumidoId" INTEGER NOT NULL,
    CONSTRAINT "FK_CteResumidoXml_CteResumido_CteResumidoId" FOREIGN KEY ("CteResumidoId") REFERENCES "CteResumido" ("Id") ON DELETE CASCADE
);

CREATE TABLE "NfeResumidaEvento" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_NfeResumidaEvento" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "Ativo" INTEGER NOT NULL,
    "NfeResumidaId" INTEGER NOT NULL,
    "TipoEvento" INTEGER NOT NULL,
    "Descricao" varchar(100) NULL,
    "DataHoraRegistroEvento" TEXT NOT NULL,
    "NumeroProtocolo" varchar(100) NULL,
    "CodigoStatusResposta" INTEGER NOT NULL,
    "CaminhoXml" varchar(100) NULL,
    CONSTRAINT "FK_NfeResumidaEvento_NfeResumida_NfeResumidaId" FOREIGN KEY ("NfeResumidaId") REFERENCES "NfeResumida" ("Id") ON DELETE CASCADE
);

CREATE TABLE "NfeResumidaXml" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_NfeResumidaXml" PRIMARY KEY AUTOINCREMENT,
    "Xml" varchar(100) NOT NULL,
    "NfeResumidaId" INTEGER NOT NULL,
    CONSTRAINT "FK_NfeResumidaXml_NfeResumida_NfeResumidaId" FOREIGN KEY ("NfeResumidaId") REFERENCES "NfeResumida" ("Id") ON DELETE CASCADE
);

CREATE INDEX "IX_ConfiguracaoTelaItem_ConfiguracaoTelaId" ON "ConfiguracaoTelaItem" ("ConfiguracaoTelaId");

CREATE INDEX "IX_CteResumido_EmpresaId" ON "CteResumido" ("EmpresaId");

CREATE INDEX "IX_CteResumido_EtiquetaDfeId" ON "CteResumido" ("EtiquetaDfeId");

CREATE INDEX "IX_CteResumidoSaida_EmpresaId" ON "CteResumidoSaida" ("EmpresaId");

CREATE UNIQUE INDEX "IX_CteResumidoXml_CteResumidoId" ON "CteResumidoXml" ("CteResumidoId");

CREATE INDEX "IX_NfeResumida_EmpresaId" ON "NfeResumida" ("EmpresaId");

CREATE INDEX "IX_NfeResumida_EtiquetaDfeId" ON "NfeResumida" ("EtiquetaDfeId");

CREATE INDEX "IX_NfeResumidaEvento_NfeResumidaId" ON "NfeResumidaEvento" ("NfeResumidaId");

CREATE INDEX "IX_NfeResumidaSaida_EmpresaId" ON "NfeResumidaSaida" ("EmpresaId");

CREATE UNIQUE INDEX "IX_NfeResumidaXml_NfeResumidaId" ON "NfeResumidaXml" ("NfeResumidaId");

CREATE INDEX "IX_PdfPGDasControleEmail_PdfPGDasId" ON "PdfPGDasControleEmail" ("PdfPGDasId");

CREATE INDEX "IX_VerificacaoWebService_EmpresaId" ON "VerificacaoWebService" ("EmpresaId");

-- The tray program's (Eldevex.Gerenciador, ContextApp) watched folders and found files.
CREATE TABLE "ArquivoLocal" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ArquivoLocal" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "Local" varchar(100) NOT NULL
);

CREATE TABLE "ArquivoLocalizado" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_ArquivoLocalizado" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "DataAlteracao" TEXT NULL,
    "Ativo" INTEGER NOT NULL,
    "Nome" varchar(100) NOT NULL,
    "NomeCaminho" varchar(100) NOT NULL,
    "Status" INTEGER NOT NULL,
    "DataTransmissao" TEXT NULL,
    "DataUltimaRetransmissao" TEXT NULL
);

INSERT INTO "VersaoBancoDados" ("Id", "DataCadastro", "Ativo", "Versao") VALUES (1, datetime('now', 'localtime'), 1, 0);
INSERT INTO "VersaoApp" ("Id", "DataCadastro", "Ativo", "Versao") VALUES (1, datetime('now', 'localtime'), 1, 1);
INSERT INTO "ConfiguracaoGeral" ("Id", "DataCadastro", "Ativo", "CaminhoSalvarXml", "CaminhoSchemas", "CaminhoDownloadDAS", "TimeOut", "SecurityProtocolType", "MenuLateralAberto", "SempreVisualizarNaBarraTarefaz", "EmailEnvioXmls", "EmailEnvioAutomatico", "SalvarTodosDfesBaixados", "ForcarVisualizarZenrorenId")
VALUES (1, datetime('now', 'localtime'), 1, 'xmls', 'schemas/400', '', 10000, 3072, 1, 0, '', 0, 0, 0);
INSERT INTO "EmailConfiguracao" ("Id", "DataCadastro", "Ativo", "Email", "Senha", "Smtp", "Porta", "Ssl", "Tls") VALUES (1, datetime('now', 'localtime'), 1, '', '', '', '', 0, 0);
-- The demonstration account: RevendaId and ClienteId 0; the 15-day trial counts from its DataCadastro.
INSERT INTO "ContaUsuario" ("Id", "DataCadastro", "Ativo", "Nome", "Cargo", "Telefone", "Email", "NomeEmpresa", "DocumentoEmpresa", "Uf", "Municipio", "RevendaId", "ClienteId", "RevendaMiraId", "ClienteMiraId", "NomeRegistro", "Sincronizacao")
VALUES (1, datetime('now', 'localtime'), 1, 'Usuario Demonstracao', 'Demonstracao', '', '', 'Demonstracao', '', 'SP', 'Sao Paulo', 0, 0, 0, 0, NULL, 0);
INSERT INTO "Registro" ("Id", "DataCadastro", "Ativo", "NumeroRegistro", "Demostracao") VALUES (1, datetime('now', 'localtime'), 1, NULL, 1);
-- NF-e screen: which context-menu and manifestation items are enabled; the program turns ( ) into { } before reading the Json.
INSERT INTO "ConfiguracaoTela" ("Id", "DataCadastro", "Ativo", "Descricao") VALUES (1, datetime('now', 'localtime'), 1, 'Manifestação NF-e');
INSERT INTO "ConfiguracaoTelaItem" ("Id", "DataCadastro", "Ativo", "ConfiguracaoTelaId", "Descricao", "Json") VALUES (1, datetime('now', 'localtime'), 1, 1, 'Menu de contexto',
'[("Descricao":"Ciência da Emissão","Valor":"true"),("Descricao":"Confirmação da Emissão","Valor":"true"),("Descricao":"Desconhecimento da Operação","Valor":"true"),("Descricao":"Operação não Realizada","Valor":"true")]');
-- "No tag": new NF-e and CT-e summaries point at Id 0; inactive, so no list shows it.
INSERT INTO "EtiquetaDfe" ("Id", "DataCadastro", "Ativo", "Descricao", "CorFundo", "CorLetra") VALUES (0, datetime('now', 'localtime'), 0, 'Sem etiqueta', NULL, NULL);
