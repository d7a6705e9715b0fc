/*
 * Base class holding a DataConexion reference, SQL Server and OLE DB parameter arrays and a
 * DataTable slot; nothing here creates or fills them.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using Capa_de_datos;

namespace Capa_de_negocios
{
    public class bsn
    {
        // Atributo para DataConexion
        protected DataConexion datacon;
        protected System.Data.SqlClient.SqlParameter[] parameters;
        protected System.Data.OleDb.OleDbParameter[] parametersOleDb;
        protected System.Data.DataTable sqlDT = null;

       
    }
}
