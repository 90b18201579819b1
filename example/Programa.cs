/*
 * Treats the first argument as the connection string and runs each later argument as SQL through
 * one SELROVIO object, printing rows or the ExecutaDML result, then GetErro when set.
 */
using System;
using System.Data;
namespace Exemplo
{
    public class Programa
    {
        public static void Main(string[] args) {
            SELROVIO.SELROVIO objDAO = new SELROVIO.SELROVIO();
            objDAO.StringConexao = args[0];
            foreach (string strSQL in args[1..]) {
                // Only text starting with SELECT, in any letter case, goes to RetornaDataTable.
                if (strSQL.StartsWith("SELECT", StringComparison.OrdinalIgnoreCase)) {
                    foreach (DataRow drLinha in objDAO.RetornaDataTable(strSQL).Rows) {
                        Console.WriteLine(string.Join(" | ", drLinha.ItemArray));
                    }
                }
                else {
                    Console.WriteLine(objDAO.ExecutaDML(strSQL));
                }
                if (objDAO.GetErro != null) {
                    Console.WriteLine(objDAO.GetErro);
                }
            }
        }
    }
}
