/*
 * Reads, inserts and flags rows of the DValoracionSeguimiento table through OleDb, where a status
 * value of 10 in cveEstatusSync marks a row that needs no further sync.
 * ObtenerValoracionesParaSincronizar selects the rows with any other status and turns them into
 * entities with TransformaValoracion. actualizarValoracion later sets a row to 10, matched by
 * hash, child key and clues. InsertarValoracion stores an incoming record already at status 10, so
 * it is never picked up as pending. existeValoracion reports whether a hash is already stored, and
 * obtenerFechaMaxima returns the newest update date or a fixed fallback.
 */
using Model.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using wpf_DORTANOR_escolar.App_Code.Business_Sync;
using wpf_DORTANOR_escolar.App_Code.Conexiones;

namespace wpf_DORTANOR_escolar.App_Code.Business_Sync
{
    /// <summary>
    /// Every method works through datacon and parametersOleDb, which are not declared here and so
    /// come from bsn. Each method assigns a new DataConexion and a new parameter array before using
    /// them, so no value carries over from one call to the next.
    /// </summary>
    class bsnValoracionSeguimientoLaboratorio : bsn
    {
        /// <summary>
        /// Returns the rows still pending sync as entities: an empty list when nothing is pending
        /// or no row parses, and null when the query throws.
        /// </summary>
        internal List<Ent_ValoracionSeguimientoLaboratorio> ObtenerValoracionesParaSincronizar()
        {
            try
            {
                StringBuilder stringQuery = new StringBuilder();
                datacon = new DataConexion();
                List<OleDbParameter[]> sqlParameters = new List<OleDbParameter[]>();
                // Any status other than 10 counts as pending. A row with a null status may be left
                // out as well, because comparing NULL with <> does not give true in SQL.
                stringQuery.Append(" SELECT * from DValoracionSeguimiento where cveEstatusSync <> 10 ");
                DataTable sqlDT = datacon.EjecutaSPConsulta(stringQuery.ToString());
                // A row that fails to parse is left out by TransformaValoracion. The catch below
                // returns null when the query fails, so callers must handle null as well as an
                // empty list.
                return TransformaValoracion(sqlDT);
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return null;
            }
        }

        /// <summary>
        /// Maps each DataRow by column name, so a column missing from the table throws for every
        /// row and the result is empty. A numeric value that InsertarValoracion stored as -1 for
        /// "no value" is read back as -1, not as null.
        /// </summary>
        private List<Ent_ValoracionSeguimientoLaboratorio> TransformaValoracion(DataTable sqlDT)
        {
            List<Ent_ValoracionSeguimientoLaboratorio> valoraciones = new List<Ent_ValoracionSeguimientoLaboratorio>();
            // Every numeric column goes through int.Parse or double.Parse on its text form. An
            // empty (DBNull) value or text that does not parse throws, and that row is left out
            // while the other rows are still mapped.
            foreach (DataRow dtRow in sqlDT.Rows)
            {
                // A new entity is built for each row and added only after every field has parsed,
                // so a row that fails halfway is never added partly filled.
                Ent_ValoracionSeguimientoLaboratorio valoracion = new Ent_ValoracionSeguimientoLaboratorio();
                try
                {
                    valoracion.clues = dtRow["clues"].ToString();
                    valoracion.cveNiño = dtRow["cveNiño"].ToString();
                    // DateTime.Parse and double.Parse use the current culture. Dates and decimals
                    // are read correctly only if the text the driver returns fits that culture's
                    // format.
                    valoracion.fecValoracion = DateTime.Parse(dtRow["fecValoracion"].ToString());
                    valoracion.cveValoracion = int.Parse(dtRow["cveValoracion"].ToString());
                    valoracion.hashValoracion = dtRow["hashValoracion"].ToString();
                    valoracion.cveComeFrutas = int.Parse(dtRow["cveComeFrutas"].ToString());
                    valoracion.cveComeVerduras = int.Parse(dtRow["cveComeVerduras"].ToString());
                    valoracion.cveComeCasa = int.Parse(dtRow["cveComeCasa"].ToString());
                    valoracion.cveBebidasDulces = int.Parse(dtRow["cveBebidasDulces"].ToString());
                    valoracion.cveBebeAgua = int.Parse(dtRow["cveBebeAgua"].ToString());
                    valoracion.cveComeChatarra = int.Parse(dtRow["cveComeChatarra"].ToString());
                    valoracion.cveHrsTelevision = int.Parse(dtRow["cveHrsTelevision"].ToString());
                    valoracion.cveHrsActividadFis = int.Parse(dtRow["cveHrsActividadFis"].ToString());
                    valoracion.frecuenciaCardiaca = int.Parse(dtRow["frecuenciaCardiaca"].ToString());
                    valoracion.rFrecuenciaCardiaca = int.Parse(dtRow["rFrecuenciaCardiaca"].ToString());
                    valoracion.frecuenciaRespiratoria = int.Parse(dtRow["frecuenciaRespiratoria"].ToString());
                    valoracion.rFrecuenciaRespiratoria = int.Parse(dtRow["rFrecuenciaRespiratoria"].ToString());
                    // Temperature, creatinine and hemoglobin are the only measurements parsed as
                    // double. Every other numeric column goes through int.Parse, so a stored
                    // fraction such as 36.5 in one of those columns makes the whole row fail.
                    valoracion.temperatura = double.Parse(dtRow["temperatura"].ToString());
                    valoracion.rTemperatura = int.Parse(dtRow["rTemperatura"].ToString());
                    valoracion.sistolica = int.Parse(dtRow["sistolica"].ToString());
                    valoracion.diastolica = int.Parse(dtRow["diastolica"].ToString());
                    valoracion.rPresionArterial = int.Parse(dtRow["rPresionArterial"].ToString());
                    // An empty lab-study date (no study captured yet) stays null. An empty capture,
                    // sync or update date below becomes DateTime's default value (year 1, January 1).
                    valoracion.fecEstudioLaboratorio = !string.IsNullOrEmpty(dtRow["fecEstudioLaboratorio"].ToString()) ? DateTime.Parse(dtRow["fecEstudioLaboratorio"].ToString()) : (DateTime?)null;
                    valoracion.cTotal = int.Parse(dtRow["cTotal"].ToString());
                    valoracion.cLDL = int.Parse(dtRow["cLDL"].ToString());
                    valoracion.cHDL = int.Parse(dtRow["cHDL"].ToString());
                    valoracion.trigliceridos = int.Parse(dtRow["trigliceridos"].ToString());
                    valoracion.creatinina = double.Parse(dtRow["creatinina"].ToString());
                    valoracion.glucemia = int.Parse(dtRow["glucemia"].ToString());
                    valoracion.hemoglobina = double.Parse(dtRow["hemoglobina"].ToString());
                    valoracion.recomendaciones = dtRow["recomendaciones"].ToString();
                    valoracion.fecCaptura = (!string.IsNullOrEmpty(dtRow["fecCaptura"].ToString()) ? DateTime.Parse(dtRow["fecCaptura"].ToString()) : new DateTime());
                    valoracion.fecSincronizacion = !string.IsNullOrEmpty(dtRow["fecSincronizacion"].ToString()) ? DateTime.Parse(dtRow["fecSincronizacion"].ToString()) : new DateTime();
                    valoracion.fecActualizacion = !string.IsNullOrEmpty(dtRow["fecActualizacion"].ToString()) ? DateTime.Parse(dtRow["fecActualizacion"].ToString()) : new DateTime();
                    valoraciones.Add(valoracion);
                }
                catch (Exception)
                {
                }
            }
            return valoraciones;
        }
        /// <summary>
        /// Inserts one record with its sync status fixed at 10. Returns the result of
        /// UpdateQueryparams, or false if building or running the command throws.
        /// </summary>
        public bool InsertarValoracion(Ent_ValoracionSeguimientoLaboratorio obj)
        {
            try
            {
                StringBuilder stringQuery = new StringBuilder();
                datacon = new DataConexion();
                List<OleDbParameter[]> sqlParameters = new List<OleDbParameter[]>();

                stringQuery.Append(" INSERT INTO DValoracionSeguimiento (clues, cveNiño, fecValoracion, cveValoracion, ");
                stringQuery.Append(" hashValoracion, cveComeFrutas, cveComeVerduras, cveComeCasa, cveBebidasDulces, cveBebeAgua, ");
                stringQuery.Append(" cveComeChatarra, cveHrsTelevision, cveHrsActividadFis, frecuenciaCardiaca, rFrecuenciaCardiaca, ");
                stringQuery.Append(" frecuenciaRespiratoria, rFrecuenciaRespiratoria, temperatura, rTemperatura, sistolica, diastolica, ");
                stringQuery.Append(" rPresionArterial, fecEstudioLaboratorio, cTotal, cLDL, cHDL, trigliceridos, creatinina, glucemia, hemoglobina, recomendaciones, ");
                stringQuery.Append(" cveEstatusSync, fecCaptura, fecActualizacion, fecSincronizacion) ");

                stringQuery.Append(" VALUES (@clues, @cveNiño, @fecValoracion, @cveValoracion, ");
                stringQuery.Append(" @hashValoracion, @cveComeFrutas, @cveComeVerduras, @cveComeCasa, @cveBebidasDulces, @cveBebeAgua, ");
                stringQuery.Append(" @cveComeChatarra, @cveHrsTelevision, @cveHrsActividadFis, @frecuenciaCardiaca, @rFrecuenciaCardiaca, ");
                stringQuery.Append(" @frecuenciaRespiratoria, @rFrecuenciaRespiratoria, @temperatura, @rTemperatura, @sistolica, @diastolica, ");
                stringQuery.Append(" @rPresionArterial, @fecEstudioLaboratorio, @cTotal, @cLDL, @cHDL, @trigliceridos, @creatinina, @glucemia, @hemoglobina, @recomendaciones, ");
                stringQuery.Append(" @cveEstatusSync, @fecCaptura, @fecActualizacion, @fecSincronizacion) ");

                // OleDb binds parameters by position, not by name. The 35 entries must follow the
                // same order as the placeholders in the VALUES list, and adding a column means
                // changing the column list, the VALUES list, this array size and every index after
                // the new one.
                parametersOleDb = new OleDbParameter[35];
                parametersOleDb[0] = new OleDbParameter("@clues", obj.clues);
                parametersOleDb[1] = new OleDbParameter("@cveNiño", obj.cveNiño);
                parametersOleDb[2] = new OleDbParameter("@fecValoracion", obj.fecValoracion);
                parametersOleDb[3] = new OleDbParameter("@cveValoracion",obj.cveValoracion);
                parametersOleDb[4] = new OleDbParameter("@hashValoracion", obj.hashValoracion);
                // A null nullable measurement is stored as -1 rather than NULL. For example, a
                // null cveComeFrutas is written as -1, and TransformaValoracion later reads it
                // back as the integer -1.
                parametersOleDb[5] = new OleDbParameter("@cveComeFrutas", obj.cveComeFrutas.HasValue ? obj.cveComeFrutas : -1);
                parametersOleDb[6] = new OleDbParameter("@cveComeVerduras", obj.cveComeVerduras.HasValue ? obj.cveComeVerduras : -1);
                parametersOleDb[7] = new OleDbParameter("@cveComeCasa",    obj.cveComeCasa.HasValue ? obj.cveComeCasa : -1);
                parametersOleDb[8] = new OleDbParameter("@cveBebidasDulces",obj.cveBebidasDulces.HasValue ? obj.cveBebidasDulces : -1);
                parametersOleDb[9] = new OleDbParameter("@cveBebeAgua", obj.cveBebeAgua.HasValue ? obj.cveBebeAgua : -1);
                parametersOleDb[10] = new OleDbParameter("@cveComeChatarra", obj.cveComeChatarra.HasValue ? obj.cveComeChatarra : -1);
                parametersOleDb[11] = new OleDbParameter("@cveHrsTelevision", obj.cveHrsTelevision.HasValue ? obj.cveHrsTelevision : -1);
                parametersOleDb[12] = new OleDbParameter("@cveHrsActividadFis", obj.cveHrsActividadFis.HasValue ? obj.cveHrsActividadFis : -1);
                parametersOleDb[13] = new OleDbParameter("@frecuenciaCardiaca", obj.frecuenciaCardiaca.HasValue ? obj.frecuenciaCardiaca : -1);
                parametersOleDb[14] = new OleDbParameter("@rFrecuenciaCardiaca", obj.rFrecuenciaCardiaca.HasValue ? obj.rFrecuenciaCardiaca : -1);
                parametersOleDb[15] = new OleDbParameter("@frecuenciaRespiratoria", obj.frecuenciaRespiratoria.HasValue ? obj.frecuenciaRespiratoria : -1);
                parametersOleDb[16] = new OleDbParameter("@rFrecuenciaRespiratoria", obj.rFrecuenciaRespiratoria.HasValue ? obj.rFrecuenciaRespiratoria : -1);
                parametersOleDb[17] = new OleDbParameter("@temperatura", obj.temperatura.HasValue ? obj.temperatura : -1);
                parametersOleDb[18] = new OleDbParameter("@rTemperatura", obj.rTemperatura.HasValue ? obj.rTemperatura : -1);
                parametersOleDb[19] = new OleDbParameter("@sistolica", obj.sistolica.HasValue ? obj.sistolica : -1);
                parametersOleDb[20] = new OleDbParameter("@diastolica", obj.diastolica.HasValue ? obj.diastolica : -1);
                parametersOleDb[21] = new OleDbParameter("@rPresionArterial", obj.rPresionArterial.HasValue ? obj.rPresionArterial : -1);
                // The lab-study date and the capture, update and sync dates are sent as text in
                // variablesGlobales.formatoFechaAcces, or as DBNull when null. fecValoracion at
                // index 2 is passed as a DateTime instead.
                parametersOleDb[22] = new OleDbParameter("@fecEstudioLaboratorio", obj.fecEstudioLaboratorio.HasValue ? (object)obj.fecEstudioLaboratorio.Value.ToString(variablesGlobales.formatoFechaAcces) : DBNull.Value);
                parametersOleDb[23] = new OleDbParameter("@cTotal", obj.cTotal.HasValue ? obj.cTotal : -1);
                parametersOleDb[24] = new OleDbParameter("@cLDL", obj.cLDL.HasValue ? obj.cLDL : -1);
                parametersOleDb[25] = new OleDbParameter("@cHDL", obj.cHDL.HasValue ? obj.cHDL : -1);
                parametersOleDb[26] = new OleDbParameter("@trigliceridos", obj.trigliceridos.HasValue ? obj.trigliceridos : -1);
                parametersOleDb[27] = new OleDbParameter("@creatinina", obj.creatinina.HasValue ? obj.creatinina : -1);
                parametersOleDb[28] = new OleDbParameter("@glucemia", obj.glucemia.HasValue ? obj.glucemia : -1);
                parametersOleDb[29] = new OleDbParameter("@hemoglobina", obj.hemoglobina.HasValue ? obj.hemoglobina : -1);
                parametersOleDb[30] = new OleDbParameter("@recomendaciones", obj.recomendaciones);
                // Rows inserted here start at status 10, the value the pending query excludes, so
                // they are not returned as pending.
                parametersOleDb[31] = new OleDbParameter("@cveEstatusSync", 10);
                parametersOleDb[32] = new OleDbParameter("@fecCaptura", obj.fecCaptura.HasValue ? (object)obj.fecCaptura.Value.ToString(variablesGlobales.formatoFechaAcces) : DBNull.Value);
                parametersOleDb[33] = new OleDbParameter("@fecActualizacion", obj.fecActualizacion.HasValue ? (object)obj.fecActualizacion.Value.ToString(variablesGlobales.formatoFechaAcces) : DBNull.Value);
                parametersOleDb[34] = new OleDbParameter("@fecSincronizacion", obj.fecActualizacion.HasValue ? (object)obj.fecActualizacion.Value.ToString(variablesGlobales.formatoFechaAcces) : DBNull.Value);

                // The boolean result comes straight from UpdateQueryparams. This method adds
                // nothing to it, such as a check of how many rows were affected.
                bool flag = datacon.UpdateQueryparams(stringQuery.ToString(), parametersOleDb);
                return flag;

            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }


        /// <summary>
        /// Returns the latest fecActualizacion in the table. It has no try block, so an exception
        /// from the query or from DateTime.Parse reaches the caller.
        /// </summary>
        public DateTime obtenerFechaMaxima()
        {
            // January 1, 2014 is what the caller gets when the query returns no table, no rows, or
            // a NULL maximum.
            DateTime fecMax = new DateTime(2014,1,1);
            StringBuilder stringQuery = new StringBuilder();
            datacon = new DataConexion();
            stringQuery.Append("select max( fecActualizacion) as fecha from DValoracionSeguimiento ");

            DataTable sqlDtT = datacon.EjecutaSPConsulta(stringQuery.ToString());

            if (sqlDtT != null)
            {
                // On an empty table MAX yields NULL, which reaches here as DBNull. Its ToString()
                // is the empty string, so that case keeps the fallback date.
                if (sqlDtT.Rows.Count > 0 && !sqlDtT.Rows[0]["fecha"].ToString().Equals(""))
                {
                    // The maximum is parsed with the current culture, the same way
                    // TransformaValoracion reads dates.
                    fecMax = DateTime.Parse(sqlDtT.Rows[0]["fecha"].ToString());
                }

            }
            return fecMax;
        }

        /// <summary>
        /// True when at least one row has the given hashValoracion. False when none does, and also
        /// when anything throws, so a failed query cannot be told apart from a missing hash.
        /// </summary>
        public bool existeValoracion(string hasvaloracion)
        {
            try
            {
                StringBuilder stringQuery = new StringBuilder();
                datacon = new DataConexion();
                List<OleDbParameter[]> sqlParameters = new List<OleDbParameter[]>();

                stringQuery.Append("select * from DValoracionSeguimiento WHERE hashValoracion = @hashValoracion");

                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@hashValoracion", hasvaloracion);

                // Uses EjecutaSPconParametros1 with a single positional parameter. If it returns
                // null, the Rows access below throws and the catch turns that into false.
                DataTable sqlDTBusquedaEar = datacon.EjecutaSPconParametros1(stringQuery.ToString(), parametersOleDb);

                // Any number of matching rows gives true. Duplicate hashes are not counted or
                // treated differently.
                if (sqlDTBusquedaEar.Rows.Count > 0)
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }


        /// <summary>
        /// Flags a stored record as synced by setting its status to 10, so the next
        /// ObtenerValoracionesParaSincronizar call leaves it out. Returns the result of
        /// UpdateQueryparams, or false on an exception.
        /// </summary>
        public bool actualizarValoracion(Ent_ValoracionSeguimientoLaboratorio valoracion)
        {
            try
            {
                StringBuilder stringQuery = new StringBuilder();
                datacon = new DataConexion();
                List<OleDbParameter[]> sqlParameters = new List<OleDbParameter[]>();

                stringQuery.Append(" UPDATE DValoracionSeguimiento ");
                // Only the status column changes. Values such as fecSincronizacion and
                // fecActualizacion keep whatever they already held.
                stringQuery.Append(" SET cveEstatusSync = 10 ");
                // All three keys must match. A row whose hash matches but whose cveNiño or clues
                // differs stays pending.
                stringQuery.Append(" WHERE hashValoracion = @hashValoracion and cveNiño = @cveNiño and clues = @clues ");


                // These parameter names have no @ prefix, unlike the ones in the SQL text. That
                // works only because OleDb binds by position, so the order hash, cveNiño, clues
                // must keep matching the WHERE clause.
                parametersOleDb = new OleDbParameter[3];
                parametersOleDb[0] = new OleDbParameter("hashValoracion", valoracion.hashValoracion);
                parametersOleDb[1] = new OleDbParameter("cveNiño",      valoracion.cveNiño);
                parametersOleDb[2] = new OleDbParameter("clues",       valoracion.clues);

                // How many rows the WHERE clause matched is not visible here. Whether zero matches
                // counts as success depends on UpdateQueryparams.
                bool flag = datacon.UpdateQueryparams(stringQuery.ToString(), parametersOleDb);
                return flag;

            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

    }


}
