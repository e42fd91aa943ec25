-- Schema of Banco\\data-versao.db (VersaoContext): the upgrade scripts, each run once by VersaoBancoDadosService.ExecutarScripts.
CREATE TABLE "Versoes" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_Versoes" PRIMARY KEY AUTOINCREMENT,
    "DataCadastro" TEXT NOT NULL,
    "Ativo" INTEGER NOT NULL,
    "Script" BLOB_TEXT NOT NULL
);
