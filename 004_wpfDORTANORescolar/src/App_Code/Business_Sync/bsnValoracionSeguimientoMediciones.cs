/*
 * Moves rows of the DValoracionSeguimientoMediciones table between the database and
 * Ent_ValoracionSeguimientoMediciones entities through DataConexion.
 * ObtenerValoracionesParaSincronizar selects every row whose cveEstatusSync is not 10 and maps the
 * rows with TransformaValoracion. actualizarValoracion sets one row's status to 10, which keeps it
 * out of later selections, and InsertarValoracion writes an incoming row that already has status
 * 10. existeValoracion looks a row up by hashValoracion, and obtenerFechaMaxima reads the latest
 * fecActualizacion or falls back to a fixed date. Each method replaces the inherited datacon, and
 * parametersOleDb where it is used, with new objects, so no query state carries over from one call
 * to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;
using wpf_DORTANOR_escolar.App_Code.Conexiones;
using Model.Entities;

namespace wpf_DORTANOR_escolar.App_Code.Business_Sync
{
    /// <summary>
    /// Data-access class for one table. It relies on the datacon and parametersOleDb members it
    /// inherits from bsn.
    /// </summary>
    class bsnValoracionSeguimientoMediciones : bsn
    {
        /// <summary>
        /// Loads the whole pending set with one unparameterised query. Rows whose cveEstatusSync is
        /// 10 are left out, and so are rows where it is NULL, because NULL &lt;&gt; 10 is not true
        /// in SQL.
        /// </summary>
        internal List<Ent_ValoracionSeguimientoMediciones> ObtenerValoracionesParaSincronizar()
        {
            List<Ent_ValoracionSeguimientoMediciones> valoraciones;
            try
            {
                StringBuilder cadena = new StringBuilder();  datacon = new DataConexion();
                List<OleDbParameter[]> l_parameters = new List<OleDbParameter[]>();
                cadena.Append(" SELECT * from DValoracionSeguimientoMediciones where cveEstatusSync <> 10 ");
                DataTable dt = datacon.EjecutaSPConsulta(cadena.ToString());
                // If the query gives back a null table, reading its Rows throws here, and the
                // catch below returns null.
                valoraciones = TransformaValoracion(dt);
            }
            catch (Exception ex)
            {
                var error = ex.Message.ToString();
                // Callers get null, not an empty list, when the query fails.
                // An unparseable row is skipped and the remaining rows are still returned.
                return null;
            }
            return valoraciones;
        }
        /// <summary>
        /// Maps every row to an entity. The numeric columns are parsed from their text form with
        /// the current culture, so an empty or NULL numeric column makes the parse throw, and that
        /// row is left out of the result while the other rows are still mapped.
        /// </summary>
        private List<Ent_ValoracionSeguimientoMediciones> TransformaValoracion(DataTable sqlDT)
        {
            List<Ent_ValoracionSeguimientoMediciones> lista_valoraciones = new List<Ent_ValoracionSeguimientoMediciones>();
            foreach (DataRow dr in sqlDT.Rows)
            {
                // The try wraps each row on its own, so one failing field only loses that row.
                try
                {
                Ent_ValoracionSeguimientoMediciones item = new Ent_ValoracionSeguimientoMediciones();
                item.clues = dr["clues"].ToString();
                item.cveNiño = dr["cveNiño"].ToString();
                // DateTime.Parse and the numeric parses below read the text form using the current
                // culture. A column written in another culture's format can throw or be read
                // differently.
                item.fecValoracion = DateTime.Parse(dr["fecValoracion"].ToString());
                item.cveValoracion = int.Parse(dr["cveValoracion"].ToString());
                item.hashValoracion = dr["hashValoracion"].ToString();

                item.peso = double.Parse(dr["peso"].ToString());
                item.talla = double.Parse(dr["talla"].ToString());
                item.cc = double.Parse(dr["cc"].ToString());

                item.BtallaParaEdad = int.Parse(dr["BtallaParaEdad"].ToString());

                item.tallaMadre = double.Parse(dr["tallaMadre"].ToString());
                item.tallaPadre = double.Parse(dr["tallaPadre"].ToString());
                item.tallaBlancoFam = double.Parse(dr["tallaBlancoFam"].ToString());
                item.tallaEvalBlancoFam = int.Parse(dr["tallaEvalBlancoFam"].ToString());

                item.imc = double.Parse(dr["imc"].ToString());
                item.riesgoIMCparaEdad = int.Parse(dr["riesgoIMCparaEdad"].ToString());
                item.ICE = double.Parse(dr["ICE"].ToString());
                item.riesgoICE = int.Parse(dr["riesgoICE"].ToString());
                item.BclasifEdoNutricional = int.Parse(dr["BclasifEdoNutricional"].ToString());
                
                // An empty fecAgudeza (visual test not captured yet) stays null.
                if (!string.IsNullOrEmpty(dr["fecAgudeza"].ToString()))
                    item.fecAgudeza = DateTime.Parse(dr["fecAgudeza"].ToString());
                else
                    item.fecAgudeza = null;

                item.cveOjoIzq = int.Parse(dr["cveOjoIzq"].ToString());
                item.cveOjoDer = int.Parse(dr["cveOjoDer"].ToString());
                item.rCveOjoIzq = int.Parse(dr["rCveOjoIzq"].ToString());
                item.rCveOjoDer = int.Parse(dr["rCveOjoDer"].ToString());
                item.BcveClasifAgudezaVisual = int.Parse(dr["BcveClasifAgudezaVisual"].ToString());
                item.resumenAgudezaVisual = dr["resumenAgudezaVisual"].ToString();

                item.cveRiesgoValoracion = int.Parse(dr["cveRiesgoValoracion"].ToString());

                // Unlike fecAgudeza, an empty fecProximaCita becomes new DateTime(), which is 1
                // January 0001. InsertarValoracion then writes that date as text instead of
                // DBNull.
                if (!string.IsNullOrEmpty(dr["fecProximaCita"].ToString()))
                    item.fecProximaCita = DateTime.Parse(dr["fecProximaCita"].ToString());
                else
                    item.fecProximaCita = new DateTime();

                // An empty fecCaptura, fecSincronizacion or fecActualizacion is not assigned and
                // keeps the entity's default value.
                if (!string.IsNullOrEmpty(dr["fecCaptura"].ToString()))
                    item.fecCaptura = DateTime.Parse(dr["fecCaptura"].ToString());

                if (!string.IsNullOrEmpty(dr["fecSincronizacion"].ToString()))
                    item.fecSincronizacion = DateTime.Parse(dr["fecSincronizacion"].ToString());

                if (!string.IsNullOrEmpty(dr["fecActualizacion"].ToString()))
                    item.fecActualizacion = DateTime.Parse(dr["fecActualizacion"].ToString());

                lista_valoraciones.Add(item);
                }
                catch (Exception ex)
                {
                    // The message is read and dropped. The row is not added and the loop goes on
                    // to the next row.
                    var error = ex.Message.ToString();
                }
            }
            return lista_valoraciones;
        }

        /// <summary>
        /// Returns true when at least one row has this hash, so duplicate hashes also give true. A
        /// failed query returns false as well, the same result as "not found".
        /// </summary>
        public bool existeValoracion(string hasvaloracion)
        {
            try
            {
                StringBuilder cadena = new StringBuilder();  datacon = new DataConexion();
                List<OleDbParameter[]> l_parameters = new List<OleDbParameter[]>();
                cadena.Append("select * from DValoracionSeguimientoMediciones WHERE hashValoracion = @hashValoracion");
                // OleDb binds parameters by position, not by name, so the order of this array is
                // what matches it to the placeholder.
                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@hashValoracion", hasvaloracion);
                DataTable dt = datacon.EjecutaSPconParametros1(cadena.ToString(), parametersOleDb);
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                var error = ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Sets cveEstatusSync to 10 only on rows that match all three keys. After that,
        /// ObtenerValoracionesParaSincronizar no longer returns them.
        /// </summary>
        public bool actualizarValoracion(Ent_ValoracionSeguimientoMediciones valoracion)
        {
            try
            {
                StringBuilder cadena = new StringBuilder();  datacon = new DataConexion();
                List<OleDbParameter[]> l_parameters = new List<OleDbParameter[]>();
                cadena.Append(" UPDATE DValoracionSeguimientoMediciones ");
                cadena.Append(" SET cveEstatusSync = 10 ");
                cadena.Append(" WHERE hashValoracion = @hashValoracion and cveNiño = @cveNiño and clues = @clues ");

                // The order must follow the placeholders: hashValoracion, then cveNiño, then
                // clues. The names have no @ prefix here, but binding is by position, so this does
                // not matter.
                parametersOleDb = new OleDbParameter[3];
                parametersOleDb[0] = new OleDbParameter("hashValoracion", valoracion.hashValoracion);
                parametersOleDb[1] = new OleDbParameter("cveNiño", valoracion.cveNiño );
                parametersOleDb[2] = new OleDbParameter("clues", valoracion.clues );

                // Passes on whatever UpdateQueryparams reports. An exception is caught and turned
                // into false.
                bool act = datacon.UpdateQueryparams(cadena.ToString(), parametersOleDb);
                return act;
            }
            catch (Exception ex)
            {
                var error = ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Returns the greatest fecActualizacion. It returns 1 January 2014 when there is no table,
        /// no row, or MAX gives NULL, which reads as an empty string. This method has no try/catch,
        /// so a query or parse error reaches the caller.
        /// </summary>
        public DateTime obtenerFechaMaxima()
        {
            DateTime fecha = new DateTime(2014, 1, 1);
            
            StringBuilder cadena = new StringBuilder();  datacon = new DataConexion();
            cadena.Append("select max( fecActualizacion) as fecha from DValoracionSeguimientoMediciones ");
            DataTable dt = datacon.EjecutaSPConsulta(cadena.ToString());
            if (dt != null && dt.Rows.Count > 0 && !dt.Rows[0]["fecha"].ToString().Equals("") )
            {
                // The value is parsed from text with the current culture, the same as in
                // TransformaValoracion.
                fecha = DateTime.Parse(dt.Rows[0]["fecha"].ToString());
            }
            return fecha;
        }

        /// <summary>
        /// Inserts one entity as a new row with status 10, so ObtenerValoracionesParaSincronizar
        /// will not return it. Returns false on any exception.
        /// </summary>
        public bool InsertarValoracion(Ent_ValoracionSeguimientoMediciones obj)
        {
            try
            {
                StringBuilder cadena = new StringBuilder();  datacon = new DataConexion();
                List<OleDbParameter[]> l_parameters = new List<OleDbParameter[]>();
                cadena.Append(" INSERT INTO DValoracionSeguimientoMediciones (clues, cveNiño, fecValoracion, cveValoracion, ");
                cadena.Append(" hashValoracion, peso, talla, cc, BtallaParaEdad, tallaMadre, tallaPadre, tallaBlancoFam, tallaEvalBlancoFam, ");
                cadena.Append(" imc, riesgoIMCparaEdad, ICE, riesgoICE, BclasifEdoNutricional, fecAgudeza, cveOjoIzq, rCveOjoIzq, cveOjoDer, ");
                cadena.Append(" rCveOjoDer, BcveClasifAgudezaVisual, resumenAgudezaVisual, cveRiesgoValoracion, fecProximaCita, ");
                cadena.Append(" cveEstatusSync, fecCaptura, fecActualizacion, fecSincronizacion) ");

                cadena.Append(" VALUES (@clues, @cveNiño, @fecValoracion, @cveValoracion, ");
                cadena.Append(" @hashValoracion, @peso, @talla, @cc, @BtallaParaEdad, @tallaMadre, @tallaPadre, @tallaBlancoFam, @tallaEvalBlancoFam, ");
                cadena.Append(" @imc, @riesgoIMCparaEdad, @ICE, @riesgoICE, @BclasifEdoNutricional, @fecAgudeza, @cveOjoIzq, @rCveOjoIzq, @cveOjoDer, ");
                cadena.Append(" @rCveOjoDer, @BcveClasifAgudezaVisual, @resumenAgudezaVisual, @cveRiesgoValoracion, @fecProximaCita, ");
                cadena.Append(" @cveEstatusSync, @fecCaptura, @fecActualizacion, @fecSincronizacion) ");
                
                
                // There are 31 parameters for 31 placeholders, bound by position. The eye fields
                // go cveOjoIzq, rCveOjoIzq, cveOjoDer, rCveOjoDer, following the column list. This
                // is not the order TransformaValoracion reads them in, so any change must keep
                // this array and the VALUES list in the same order.
                parametersOleDb = new OleDbParameter[31];
                parametersOleDb[0] = new OleDbParameter("@clues", obj.clues);
                parametersOleDb[1] = new OleDbParameter("@cveNiño", obj.cveNiño);
                parametersOleDb[2] = new OleDbParameter("@fecValoracion", obj.fecValoracion);
                parametersOleDb[3] = new OleDbParameter("@cveValoracion", obj.cveValoracion);
                parametersOleDb[4] = new OleDbParameter("@hashValoracion", obj.hashValoracion);

                parametersOleDb[5] = new OleDbParameter("@peso", obj.peso);
                parametersOleDb[6] = new OleDbParameter("@talla", obj.talla);
                parametersOleDb[7] = new OleDbParameter("@cc", obj.cc);

                parametersOleDb[8] = new OleDbParameter("@BtallaParaEdad", obj.BtallaParaEdad);

                // For a null value, -1 is stored in its place. The same substitution is made for
                // the family height and the eye fields.
                parametersOleDb[9] = new OleDbParameter("@tallaMadre", (obj.tallaMadre != null) ? obj.tallaMadre : -1);
                parametersOleDb[10] = new OleDbParameter("@tallaPadre", (obj.tallaPadre != null) ? obj.tallaPadre : -1);
                parametersOleDb[11] = new OleDbParameter("@tallaBlancoFam", (obj.tallaBlancoFam != null) ? obj.tallaBlancoFam : -1);
                parametersOleDb[12] = new OleDbParameter("@tallaEvalBlancoFam", (obj.tallaEvalBlancoFam != null) ? obj.tallaEvalBlancoFam : -1);

                parametersOleDb[13] = new OleDbParameter("@imc", obj.imc);
                parametersOleDb[14] = new OleDbParameter("@riesgoIMCparaEdad", obj.riesgoIMCparaEdad);
                parametersOleDb[15] = new OleDbParameter("@ICE", obj.ICE);
                parametersOleDb[16] = new OleDbParameter("@riesgoICE", obj.riesgoICE);
                
                parametersOleDb[17] = new OleDbParameter("@BclasifEdoNutricional", obj.BclasifEdoNutricional);
                // The (object) cast lets the conditional return either a string or DBNull.Value.
                // The date is sent as text in the format variablesGlobales.formatoFechaAcces, not
                // as a DateTime.
                parametersOleDb[18] = new OleDbParameter("@fecAgudeza", (obj.fecAgudeza != null) ? (object)obj.fecAgudeza.Value.ToString(variablesGlobales.formatoFechaAcces) : DBNull.Value);


                parametersOleDb[19] = new OleDbParameter("@cveOjoIzq", (obj.cveOjoIzq != null) ? obj.cveOjoIzq : -1 );
                parametersOleDb[20] = new OleDbParameter("@rCveOjoIzq", (obj.rCveOjoIzq != null) ? obj.rCveOjoIzq : -1);
                parametersOleDb[21] = new OleDbParameter("@cveOjoDer", (obj.cveOjoDer != null) ? obj.cveOjoDer : -1);
                parametersOleDb[22] = new OleDbParameter("@rCveOjoDer", (obj.rCveOjoDer != null) ? obj.rCveOjoDer : -1);
                parametersOleDb[23] = new OleDbParameter("@BcveClasifAgudezaVisual", (obj.BcveClasifAgudezaVisual != null) ? obj.BcveClasifAgudezaVisual : -1);
                parametersOleDb[24] = new OleDbParameter("@resumenAgudezaVisual", obj.resumenAgudezaVisual);

                parametersOleDb[25] = new OleDbParameter("@cveRiesgoValoracion", obj.cveRiesgoValoracion);
                // Uses the fixed pattern "dd/MM/yyyy", which drops the time part. In .NET custom
                // formats the "/" is replaced by the current culture's date separator. A default
                // date from TransformaValoracion is sent as the 1 January 0001 date string.
                parametersOleDb[26] = new OleDbParameter("@fecProximaCita", (obj.fecProximaCita != null) ? (object)obj.fecProximaCita.Value.ToString("dd/MM/yyyy") : DBNull.Value);
                // The status is always inserted as 10, whatever the incoming entity holds.
                parametersOleDb[27] = new OleDbParameter("@cveEstatusSync", (int)10);
                parametersOleDb[28] = new OleDbParameter("@fecCaptura", (obj.fecCaptura != null) ? (object)obj.fecCaptura.Value.ToString(variablesGlobales.formatoFechaAcces) : DBNull.Value);
                parametersOleDb[29] = new OleDbParameter("@fecActualizacion", (obj.fecActualizacion != null) ? (object)obj.fecActualizacion.Value.ToString(variablesGlobales.formatoFechaAcces) : DBNull.Value);
                parametersOleDb[30] = new OleDbParameter("@fecSincronizacion", (obj.fecActualizacion != null) ? (object)obj.fecActualizacion.Value.ToString(variablesGlobales.formatoFechaAcces) : DBNull.Value);

                bool act = datacon.UpdateQueryparams(cadena.ToString(), parametersOleDb);
                return act;
            }
            catch (Exception ex)
            {
                var error = ex.Message.ToString();
                return false;
            }
        }
    }
}
