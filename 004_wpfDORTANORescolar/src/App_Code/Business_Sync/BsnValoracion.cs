/*
 * Moves assessment rows between the local DValoracion table and the sync layer.
 * ObtenerValoraacionesParaSincronizar reads the rows whose status is not 10, and
 * TransformaValoracion maps each one to an Ent_DValoracion, with fecha, doble and entero turning
 * empty cells into null. In the other direction, existeValoracion looks a received assessment up
 * by hash. actualizarValoracion or InsertarValoracion then write it through the shared parametros
 * builder, which follows the column order in columnas and stamps the row as synced. Each call puts
 * a new DataConexion into the inherited datacon field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;
using wpf_DORTANOR_escolar.App_Code.Conexiones;
using Model.Entities;

namespace wpf_DORTANOR_escolar.App_Code.Business_Sync
{
    /// <summary>
    /// Data access for the DValoracion table during synchronisation; cveEstatusSync = 10 marks a
    /// row as synced, as in its siblings for the follow-up tables.
    /// </summary>
    class BsnValoracion : bsn
    {
        internal List<Ent_DValoracion> ObtenerValoraacionesParaSincronizar()
        {
            try
            {
                datacon = new DataConexion();
                // A NULL cveEstatusSync does not compare as different from 10 in SQL, so such rows
                // are left out along with the synced ones.
                DataTable dt = datacon.EjecutaSPConsulta(" SELECT * from DValoracion where cveEstatusSync <> 10 ");
                return TransformaValoracion(dt);
            }
            catch (Exception ex)
            {
                // Any failure in the query or in the mapping ends here and gives null rather than
                // an empty list. One example is a peso that does not parse.
                ex.Message.ToString();
                return null;
            }
        }

        /// <summary>
        /// Reads every column by name, so a table lacking any of them throws inside the loop. An
        /// empty table gives an empty list.
        /// </summary>
        private List<Ent_DValoracion> TransformaValoracion(DataTable sqlDT)
        {
            List<Ent_DValoracion> valoraciones = new List<Ent_DValoracion>();
            foreach (DataRow dr in sqlDT.Rows)
            {
                Ent_DValoracion item = new Ent_DValoracion();
                item.cveEscuela = dr["cveEscuela"].ToString();
                item.cveBrigada = dr["cveBrigada"].ToString();
                item.cveOperador = dr["cveOperador"].ToString();
                // The column keeps the Ñ (cveNiño) while the property is cveNino. columnas uses
                // the same Ñ spelling for writes.
                item.cveNino = dr["cveNiño"].ToString();
                item.cveValoracion = dr["cveValoracion"].ToString();
                item.hashValoracion = dr["hashValoracion"].ToString();
                item.fecValoracion = fecha(dr["fecValoracion"]);
                item.peso = doble(dr["peso"]);
                item.talla = doble(dr["talla"]);
                item.cc = doble(dr["cc"]);
                item.btallaParaEdad = entero(dr["BtallaParaEdad"]);
                item.tallaMadre = doble(dr["tallaMadre"]);
                item.tallaPadre = doble(dr["tallaPadre"]);
                item.tallaBlancoFam = doble(dr["tallaBlancoFam"]);
                item.tallaEvalBlancoFam = entero(dr["tallaEvalBlancoFam"]);
                item.imc = doble(dr["imc"]);
                item.riesgoIMCparaEdad = entero(dr["riesgoIMCparaEdad"]);
                item.ICE = doble(dr["ICE"]);
                item.riesgoICE = entero(dr["riesgoICE"]);
                item.bclasifEdoNutricional = entero(dr["BclasifEdoNutricional"]);
                item.fecAgudeza = fecha(dr["fecAgudeza"]);
                item.cveOjoIzq = entero(dr["cveOjoIzq"]);
                item.rCveOjoIzq = entero(dr["rCveOjoIzq"]);
                item.cveOjoDer = entero(dr["cveOjoDer"]);
                item.rCveOjoDer = entero(dr["rCveOjoDer"]);
                // Column and property names differ here (BcveClasifAgudezaVisual to
                // bclasifAgudezaVisual), as they do for the other B-prefixed columns.
                item.bclasifAgudezaVisual = entero(dr["BcveClasifAgudezaVisual"]);
                item.resumenAgudezaVisual = dr["resumenAgudezaVisual"].ToString();
                item.cveRiesgoValoracion = entero(dr["cveRiesgoValoracion"]);
                item.cveGrupo = entero(dr["cveGrupo"]);
                item.cveEstatusSync = entero(dr["cveEstatusSync"]);
                item.fecCaptura = fecha(dr["fecCaptura"]);
                item.fecSincronizacion = fecha(dr["fecSincronizacion"]);
                item.fecActualizacion = fecha(dr["fecActualizacion"]);
                valoraciones.Add(item);
            }
            return valoraciones;
        }

        /// <summary>
        /// DBNull.ToString() is "", so a NULL cell becomes null. Other text is parsed with the
        /// current culture, so "3.0" read by entero throws a FormatException.
        /// </summary>
        private static DateTime? fecha(object valor) { return valor.ToString() == "" ? (DateTime?)null : DateTime.Parse(valor.ToString()); }
        private static double? doble(object valor) { return valor.ToString() == "" ? (double?)null : double.Parse(valor.ToString()); }
        private static int? entero(object valor) { return valor.ToString() == "" ? (int?)null : int.Parse(valor.ToString()); }

        /// <summary>A null value goes to the database as NULL; dates as text in the Access format.</summary>
        private static object valorBD(object valor)
        {
            // A nullable field with no value boxes to null and is sent as DBNull. One with a value
            // boxes as its underlying type, so a DateTime? date reaches the next check as
            // DateTime.
            if (valor == null) return DBNull.Value;
            if (valor is DateTime) return ((DateTime)valor).ToString(variablesGlobales.formatoFechaAcces);
            return valor;
        }

        public bool existeValoracion(string hashValoracion)
        {
            try
            {
                datacon = new DataConexion();
                parametersOleDb = new OleDbParameter[] { new OleDbParameter("@hashValoracion", hashValoracion) };
                DataTable dt = datacon.EjecutaSPconParametros1("select * from DValoracion WHERE hashValoracion = @hashValoracion", parametersOleDb);
                // Duplicates of the hash also give true. A failed query gives false, the same
                // answer as not found.
                return dt.Rows.Count > 0;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Returns the newest fecActualizacion in DValoracion, or 1 January 2014 when there is none.
        /// </summary>
        public DateTime obtenerFechaMaxima()
        {
            DateTime fecha = new DateTime(2014, 1, 1);
            datacon = new DataConexion();
            DataTable dt = datacon.EjecutaSPConsulta("select max( fecActualizacion) as fecha from DValoracion ");
            // MAX over an empty table still yields one row, holding NULL, whose text is "". That
            // case keeps the default date.
            if (dt != null && dt.Rows.Count > 0 && !dt.Rows[0]["fecha"].ToString().Equals(""))
            {
                fecha = DateTime.Parse(dt.Rows[0]["fecha"].ToString());
            }
            return fecha;
        }

        /// <summary>
        /// The order here must match valores in parametros one by one (33 entries). hashValoracion
        /// must stay last, because the UPDATE relies on that.
        /// </summary>
        private static readonly string[] columnas = { "cveEscuela", "cveBrigada", "cveOperador", "cveNiño", "cveValoracion",
            "fecValoracion", "peso", "talla", "cc", "BtallaParaEdad", "tallaMadre", "tallaPadre", "tallaBlancoFam", "tallaEvalBlancoFam",
            "imc", "riesgoIMCparaEdad", "ICE", "riesgoICE", "BclasifEdoNutricional", "fecAgudeza", "cveOjoIzq", "rCveOjoIzq", "cveOjoDer",
            "rCveOjoDer", "BcveClasifAgudezaVisual", "resumenAgudezaVisual", "cveRiesgoValoracion", "cveGrupo", "fecCaptura", "fecActualizacion",
            "fecSincronizacion", "cveEstatusSync", "hashValoracion" };

        /// <summary>Values in the order of columnas; the row is stored as synced (status 10).</summary>
        private OleDbParameter[] parametros(Ent_DValoracion v)
        {
            // The last three values are fixed for every write: fecSincronizacion gets the current
            // time, cveEstatusSync gets 10, and hashValoracion comes from the entity.
            object[] valores = { v.cveEscuela, v.cveBrigada, v.cveOperador, v.cveNino, v.cveValoracion,
                v.fecValoracion, v.peso, v.talla, v.cc, v.btallaParaEdad, v.tallaMadre, v.tallaPadre, v.tallaBlancoFam, v.tallaEvalBlancoFam,
                v.imc, v.riesgoIMCparaEdad, v.ICE, v.riesgoICE, v.bclasifEdoNutricional, v.fecAgudeza, v.cveOjoIzq, v.rCveOjoIzq, v.cveOjoDer,
                v.rCveOjoDer, v.bclasifAgudezaVisual, v.resumenAgudezaVisual, v.cveRiesgoValoracion, v.cveGrupo, v.fecCaptura, v.fecActualizacion,
                DateTime.Now, 10, v.hashValoracion };
            // OleDb binds parameters by position, not by name. The array order must therefore
            // match the order of the placeholders in each SQL text built below.
            OleDbParameter[] parametros = new OleDbParameter[columnas.Length];
            for (int i = 0; i < columnas.Length; i++)
                parametros[i] = new OleDbParameter("@" + columnas[i], valorBD(valores[i]));
            return parametros;
        }

        /// <summary>
        /// Overwrites the local row that has the same hash with the server's data and marks it synced.
        /// </summary>
        public bool actualizarValoracion(Ent_DValoracion valoracion)
        {
            try
            {
                StringBuilder cadena = new StringBuilder(" UPDATE DValoracion SET ");
                // The loop stops before the last column, so the SET list covers the first 32
                // columns and hashValoracion is left out. Its parameter, 33rd in the array, then
                // binds to the WHERE placeholder, e.g. " UPDATE DValoracion SET cveEscuela =
                // @cveEscuela, cveBrigada = @cveBrigada, ... WHERE hashValoracion =
                // @hashValoracion ".
                for (int i = 0; i < columnas.Length - 1; i++)
                    cadena.Append(i > 0 ? ", " : "").Append(columnas[i]).Append(" = @").Append(columnas[i]);
                cadena.Append(" WHERE hashValoracion = @hashValoracion ");
                datacon = new DataConexion();
                // When no row has the hash, the UPDATE changes nothing and no row is inserted
                // here.
                return datacon.UpdateQueryparams(cadena.ToString(), parametros(valoracion));
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Inserts an assessment received from the server, already marked as synced.
        /// </summary>
        public bool InsertarValoracion(Ent_DValoracion valoracion)
        {
            try
            {
                // Join with ", @" prefixes every name but the first, which gets the literal "@".
                // This gives "(cveEscuela, cveBrigada, ...) VALUES (@cveEscuela, @cveBrigada,
                // ...)" in the same order as the parameters.
                string consulta = " INSERT INTO DValoracion (" + string.Join(", ", columnas) + ") VALUES (@"
                    + string.Join(", @", columnas) + ") ";
                datacon = new DataConexion();
                return datacon.UpdateQueryparams(consulta, parametros(valoracion));
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }
    }
}
