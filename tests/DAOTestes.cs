/*
 * xUnit tests run SELROVIO against a fresh Firebird database per test, holding an empty PESAGEM
 * table, and check results and GetErro after successful, no-row and failing statements.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using Xunit;
namespace SELROVIO.Testes
{
    public class DAOTestes
    {
        private static SELROVIO CriaBanco() {
            SELROVIO objDAO = new SELROVIO();
            // A new Guid per file keeps tests from sharing rows; credentials come from ISC_USER
            // and ISC_PASSWORD.
            objDAO.StringConexao = "User=" + Environment.GetEnvironmentVariable("ISC_USER") + ";Password=" + Environment.GetEnvironmentVariable("ISC_PASSWORD") + ";Database=localhost:/tmp/" + Guid.NewGuid() + ".fdb";
            FbConnection.CreateDatabase(objDAO.StringConexao);
            using (FbConnection FBConexao = new FbConnection(objDAO.StringConexao)) {
                FBConexao.Open();
                new FbCommand("CREATE TABLE PESAGEM (PLACA VARCHAR(8), PESO INTEGER)", FBConexao).ExecuteNonQuery();
            }
            return objDAO;
        }

        [Fact]
        public void ExecutaDMLGravaLinhaQueRetornaDataTableLe() {
            SELROVIO objDAO = CriaBanco();
            Assert.True(objDAO.ExecutaDML("INSERT INTO PESAGEM VALUES ('ABC1234', 41250)"));
            // This invalid statement lets the final assertion check that a later successful call
            // leaves GetErro null.
            objDAO.ExecutaDML("X");
            Assert.Equal(new object[] { "ABC1234", 41250 }, ((DataRow)Assert.Single(objDAO.RetornaDataTable("SELECT * FROM PESAGEM").Rows)).ItemArray);
            Assert.Null(objDAO.GetErro);
        }

        [Fact]
        public void ExecutaDMLSemLinhasAlteradasRetornaFalso() {
            SELROVIO objDAO = CriaBanco();
            objDAO.RetornaDataTable("X");
            // Updating an empty table changes zero rows, so ExecutaDML returns false without an
            // error.
            Assert.False(objDAO.ExecutaDML("UPDATE PESAGEM SET PESO = 1"));
            Assert.Null(objDAO.GetErro);
        }

        [Fact]
        public void ComandoInvalidoGuardaMensagemDoBanco() {
            SELROVIO objDAO = CriaBanco();
            Assert.False(objDAO.ExecutaDML("INSERT INTO BALANCA VALUES (1)"));
            Assert.Contains("BALANCA", objDAO.GetErro);
            // A failed query yields an empty table rather than null, with the missing table's name
            // in GetErro.
            Assert.Empty(objDAO.RetornaDataTable("SELECT * FROM CAMINHAO").Rows);
            Assert.Contains("CAMINHAO", objDAO.GetErro);
        }
    }
}
