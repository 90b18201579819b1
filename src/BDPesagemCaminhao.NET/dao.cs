/*
 * Wraps Firebird database access behind a connection string and a last-error message. Each call
 * opens its own connection from StringConexao, runs one SQL text and closes the connection before
 * returning. Exceptions are caught rather than thrown: the message is stored and read through
 * GetErro, which every call first resets to null. StringConexao must be set before either method
 * is called.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
namespace SELROVIO
{
    public class SELROVIO
    {
        private string strErro;
        private string strConexao;

        public string GetErro {
            get { return this.strErro; }
        }

        public string StringConexao {
            get {
                return this.strConexao;
            }
            set {
                this.strConexao = value;
            }
        }

        /// <summary>
        /// Fills a DataTable from a query; on failure the returned table may be empty, so check
        /// GetErro to tell an error apart from a query with no rows.
        /// </summary>
        public DataTable RetornaDataTable(string strSQL) {
            FbConnection FBConexao;
            FbDataAdapter FBAdaptador;
            DataTable dtTable = new DataTable();
            FBConexao = new FbConnection(this.strConexao);
            FBAdaptador = new FbDataAdapter(strSQL, FBConexao);
            // Cleared so a message left by an earlier call is not read as this call's error.
            this.strErro = null;
            try {
                FBConexao.Open();
                FBAdaptador.Fill(dtTable);
            } catch (Exception Erro) {
                this.strErro = Erro.Message;
            } finally {
                // Open may have thrown, so Close is called only when the connection actually
                // opened.
                if (FBConexao.State == ConnectionState.Open)
                {
                    FBConexao.Close();
                }
                FBConexao.Dispose();
                FBAdaptador.Dispose();
            }
            return dtTable;
        }

        /// <summary>
        /// Runs one statement in its own transaction and returns true only when it affected at
        /// least one row.
        /// </summary>
        public bool ExecutaDML(string strSQL) {
            FbConnection FBConexao;
            FbTransaction FBTransaction;
            FbCommand FBComando;
            int intRetorno = 0;
            FBConexao = new FbConnection(this.strConexao);
            this.strErro = null;
            try {
                FBConexao.Open();
                FBTransaction = FBConexao.BeginTransaction();
                FBComando = new FbCommand(strSQL, FBConexao, FBTransaction);
                FBComando.CommandType = CommandType.Text;
                intRetorno = FBComando.ExecuteNonQuery();
                // An UPDATE matching 0 rows is rolled back and returns false with GetErro still
                // null, unlike an exception, which also sets GetErro.
                if (intRetorno > 0) {
                    FBTransaction.Commit();
                    return true;
                }
                else {
                    FBTransaction.Rollback();
                    return false;
                }
            } catch (Exception Erro) {
                this.strErro = Erro.Message;
                return false;
            } finally {
                // The finally block runs after the return statements too, so the connection is
                // closed on every path.
                if (FBConexao.State == ConnectionState.Open) {
                    FBConexao.Close();
                }
                FBConexao = null;
                FBTransaction = null;
                FBComando = null;
            }
        }
    }
}
