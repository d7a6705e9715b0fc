/*
 * Two-way synchronization of local records with a web service, driven by ProcesosSync, which calls
 * each step once in a fixed order: device activations, then the health-unit and school catalogs,
 * then uploads of pending local rows, then downloads keyed on each table's latest local date. Each
 * step builds an Ent_Request whose request string carries either a JSON array of rows to send or a
 * formatted date. It posts that request, mostly through realizaPeticion and in two cases through a
 * hand-built HttpWebRequest, deserializes the JSON reply with Newtonsoft and merges it through a
 * business-layer object by insert, update or upsert. Progress and per-entity counts are written to
 * the shared Sincronizacion field s. Each step catches its own exceptions, writes them to the
 * console and returns false, and ProcesosSync ignores those results.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using wpf_DORTANOR_escolar.App_Code;
using Newtonsoft.Json;
using Model.Entities;
using System.Net;
using System.IO;
using System.Windows.Controls;
using System.Windows.Threading;
using wpf_DORTANOR_escolar.App_Code.Conexiones;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using System.Windows;
using System.Data;
using wpf_DORTANOR_escolar.App_Code.EntidadesSync;

namespace wpf_DORTANOR_escolar.App_Code.Business_Sync
{
    /// <summary>
    /// Every sync step is private and returns a bool success flag. realizaPeticion, which most
    /// steps call, is inherited from BasicSyncService, and every endpoint address is read from
    /// variablesGlobales.
    /// </summary>
    public class SyncService : BasicSyncService
    {
        /// <summary>
        /// Progress object that steps report into. Several upload steps set avance (20, 40, 60, 80)
        /// and paired pending/returned counters, and two download steps record how many rows
        /// arrived. Several catch blocks reset a counter to 0 so a failed step does not leave its
        /// count behind.
        /// </summary>
        private Sincronizacion s = Sincronizacion.objSincronizacion();
        /// <summary>
        /// Calls each step once, in the order below, and ignores every returned flag, so a failing
        /// step never stops the later ones; its exception has already been caught inside it. An
        /// entity's upload runs before its download, so pending local rows are sent and written
        /// back from the server's reply before the download pass merges server rows. Progress
        /// follows the call order: brigadistas 20, tutors 40, children 60, the three valoracion
        /// uploads 80, then 81 when the brigadista download starts.
        /// </summary>
        internal void ProcesosSync()
        {
            // Device activations are posted first, before any catalog or record exchange.
            activarJurisdiccion();
            //descargar
            syncObtenerUnidadesSalud();
            syncObtenerEscuela();
            // subir
            syncinsertBrigasita();
            syncinsertTutor();
            syncinsertNino();
            syncinsertDaAccesos();
            syncinsertValoracion();
            syncinsertBrigasitaRol();
            syncinsertREscuelaNino();
            syncinsertHbrigadaPersonasEscuela();
            syncinsertRbrigadaPersonasEscuela();
            syncinsertDEntregaResultados();
            syncinsertRUnidadSaludNiño();
            syncinsertValoracionSeguimientoMediciones();
            syncinsertValoracionSeguimientoLaboratorio();
            syncinsertDEntregaResultadosUM();
            // descargar catalogos y reg que no aplica el subir
            syncObtenerBrigadistas();
            syncObtenerBrigadistasRol();
            syncObtenerJurisdiccion();
            syncObtenerTutor();
            syncObtenerNinos();
            syncObtenerRelNinoEscuela();
            syncObtenerValoracion();
            syncObtenerRBrigadasPersonasEscuela();
            syncObtenerDEntregaResultados();
            syncObtenerRelNinoUnidadSalud();
            syncObtenerValoracionSeguimientoMediciones();
            syncObtenerValoracionSeguimientoLaboratorio();
            syncObtenerDEntregaResultados_UM();
        }
        #region peticionesDescarga
        /// <summary>
        /// Pattern shared by the download steps: obtenerFechaMaxima gives the latest date already
        /// stored for the table, convierteFechaString formats it, and that text is the whole
        /// request. This step only inserts rows that existeResultado does not find, so a downloaded
        /// row already held locally is left unchanged. A JSON null reply makes list.Count throw,
        /// and the catch turns that into a false result.
        /// </summary>
        private bool syncObtenerDEntregaResultados_UM()
        {
            bool respuesta = false;
            try
            {

                List<Ent_DEntregaResultados_UM> list = new List<Ent_DEntregaResultados_UM>();

                bsnDEntregaResultados_UM bsnDEntregaResultados_UM = new bsnDEntregaResultados_UM();
                DateTime fechaMaxima = bsnDEntregaResultados_UM.obtenerFechaMaxima();
                string fecha = convierteFechaString(fechaMaxima);
                Ent_Request request = new Ent_Request();
                request.request = fecha;
                // realizaPeticion gets the endpoint and the wrapper object. Its returned string is
                // read directly as the JSON array, whereas the two hand-built calls in this class
                // unwrap an Ent_Response envelope themselves.
                string response = realizaPeticion(variablesGlobales.wsObtenerDEntregaResultado_UMs, request);

                list = JsonConvert.DeserializeObject<List<Ent_DEntregaResultados_UM>>(response);
                // The Count guard only skips an empty loop; an empty array still reaches respuesta
                // = true.
                if (list.Count > 0)
                {
                    foreach (Ent_DEntregaResultados_UM item in list)
                    {
                        if (!bsnDEntregaResultados_UM.existeResultado(item))
                        {
                            bsnDEntregaResultados_UM.InsertarResultado(item);
                        }
                    }
                }



                respuesta = true;
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Insert-only merge keyed by hashValoracion: a downloaded laboratory row whose hash
        /// already exists locally is skipped, not updated. Unlike the mediciones download, no
        /// download counter is set on s.
        /// </summary>
        private bool syncObtenerValoracionSeguimientoLaboratorio()
        {
            bool respuesta = false;
            try
            {

                List<Ent_ValoracionSeguimientoLaboratorio> list = new List<Ent_ValoracionSeguimientoLaboratorio>();

                bsnValoracionSeguimientoLaboratorio bsnValoracion = new bsnValoracionSeguimientoLaboratorio();
                DateTime fechaMaxima = bsnValoracion.obtenerFechaMaxima();
                string fecha = convierteFechaString(fechaMaxima);
                Ent_Request request = new Ent_Request();
                request.request = fecha;
                string response = realizaPeticion(variablesGlobales.wsObtenerValoracionLaboratorio, request);

                list = JsonConvert.DeserializeObject<List<Ent_ValoracionSeguimientoLaboratorio>>(response);

                foreach (Ent_ValoracionSeguimientoLaboratorio item in list)
                {
                    if (!bsnValoracion.existeValoracion(item.hashValoracion))
                    {
                        bsnValoracion.InsertarValoracion(item);
                    }
                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Same insert-only, hash-keyed merge as the laboratory download, plus a count on s.
        /// Example: 12 rows arrive and 9 of their hashes already exist locally, so
        /// descargaValoracionSeguimiento becomes 12 and 3 rows are inserted.
        /// </summary>
        private bool syncObtenerValoracionSeguimientoMediciones()
        {
            bool respuesta = false;
            try
            {

                List<Ent_ValoracionSeguimientoMediciones> list = new List<Ent_ValoracionSeguimientoMediciones>();

                bsnValoracionSeguimientoMediciones bsnValoracion = new bsnValoracionSeguimientoMediciones();
                DateTime fechaMaxima = bsnValoracion.obtenerFechaMaxima();
                string fecha = convierteFechaString(fechaMaxima);
                Ent_Request request = new Ent_Request();
                request.request = fecha;
                string response = realizaPeticion(variablesGlobales.wsObtenerValoracionMediciones, request);

                list = JsonConvert.DeserializeObject<List<Ent_ValoracionSeguimientoMediciones>>(response);
                // Set before the loop to the number of rows received, not the number inserted. If
                // any later insert throws, the catch replaces it with 0.
                s.descargaValoracionSeguimiento = list.Count;

                foreach (Ent_ValoracionSeguimientoMediciones item in list)
                {
                    if (!bsnValoracion.existeValoracion(item.hashValoracion))
                    {
                        bsnValoracion.InsertarValoracion(item);
                    }
                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                s.descargaValoracionSeguimiento = 0;
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Insert-only merge: existeRelNinoCLUES checks each downloaded child–health-unit link, and
        /// insertaRelNinoEscuelan stores only the links not found. Existing links are left as they
        /// are.
        /// </summary>
        private bool syncObtenerRelNinoUnidadSalud()
        {
            bool respuesta = false;
            try
            {

                List<Ent_RelNinoUnidadSalud> list = new List<Ent_RelNinoUnidadSalud>();

                BsnRelNinoUnidadSalud enRelNinoUnidadSalud = new BsnRelNinoUnidadSalud();
                DateTime fechaMaxima = enRelNinoUnidadSalud.obtenerFechaMaxima();
                string fecha = convierteFechaString(fechaMaxima);
                Ent_Request request = new Ent_Request();
                request.request = fecha;

                string response = realizaPeticion(variablesGlobales.wsObtenerRelNinoUnidadSalud, request);

                list = JsonConvert.DeserializeObject<List<Ent_RelNinoUnidadSalud>>(response);

                foreach (Ent_RelNinoUnidadSalud item in list)
                {
                    if (!enRelNinoUnidadSalud.existeRelNinoCLUES(item))
                    {


                        enRelNinoUnidadSalud.insertaRelNinoEscuelan(item);
                    }
                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;
        }
        #endregion
        #region PeticionesSubida

        /// <summary>
        /// Pattern shared by the upload steps: the rows to send are serialized to a JSON array and
        /// placed as a string in Ent_Request.request, so the body carries JSON nested inside JSON.
        /// The reply is deserialized into the same row type and each returned row is written back
        /// locally. Here every returned row goes to actualizarResultado with no existence check.
        /// Rows the server does not return get no write-back in this run.
        /// </summary>
        private bool syncinsertDEntregaResultadosUM()
        {
            bool respuesta = false;
            try
            {

                List<Ent_DEntregaResultados_UM> list = new List<Ent_DEntregaResultados_UM>();
                List<Ent_DEntregaResultados_UM> listResponse = new List<Ent_DEntregaResultados_UM>();

                bsnDEntregaResultados_UM bsnDEntregaResultados_UM = new bsnDEntregaResultados_UM();

                Ent_Request request = new Ent_Request();
                list = bsnDEntregaResultados_UM.ObtenerResultadosParaSincronizar();
                // An empty pending list is still sent, as the array "[]", and the reply is handled
                // the same way.
                request.request = JsonConvert.SerializeObject(list);
                string response = realizaPeticion(variablesGlobales.wsInsertarDEntregaResultados_UM, request);
                listResponse = JsonConvert.DeserializeObject<List<Ent_DEntregaResultados_UM>>(response);

                foreach (Ent_DEntregaResultados_UM item in listResponse)
                {
                    bsnDEntregaResultados_UM.actualizarResultado(item);
                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                s.valoracionTotal = 0;
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Write-back only for links already present locally: a returned row that fails the
        /// existeRelNinoCLUES check is dropped, never inserted. The pending list comes from
        /// ObtenerRelEscuelaNiñoParaSincronizar on the health-unit business object.
        /// </summary>
        private bool syncinsertRUnidadSaludNiño()
        {
            bool respuesta = false;
            try
            {

                List<Ent_RelNinoUnidadSalud> list = new List<Ent_RelNinoUnidadSalud>();
                List<Ent_RelNinoUnidadSalud> listResponse = new List<Ent_RelNinoUnidadSalud>();

                BsnRelNinoUnidadSalud bsnRelEscuelaNino = new BsnRelNinoUnidadSalud();

                Ent_Request request = new Ent_Request();
                list = bsnRelEscuelaNino.ObtenerRelEscuelaNiñoParaSincronizar();
                request.request = JsonConvert.SerializeObject(list);
                string response = realizaPeticion(variablesGlobales.wsInsertarCLUESxNino, request);
                listResponse = JsonConvert.DeserializeObject<List<Ent_RelNinoUnidadSalud>>(response);

                foreach (Ent_RelNinoUnidadSalud item in listResponse)
                {
                    if (bsnRelEscuelaNino.existeRelNinoCLUES(item))
                    {
                        bsnRelEscuelaNino.actualizaRelNinoCLUES(item);
                    }

                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Laboratory upload. valoracionEnviadosLaboratorio is first set to the pending count and
        /// then overwritten with the returned count, so after success it holds only the latter.
        /// Example: 7 rows pending and 5 returned leaves the field at 5, and only those 5 returned
        /// rows can update local data.
        /// </summary>
        private bool syncinsertValoracionSeguimientoLaboratorio()
        {
            bool respuesta = false;
            try
            {

                List<Ent_ValoracionSeguimientoLaboratorio> list = new List<Ent_ValoracionSeguimientoLaboratorio>();
                List<Ent_ValoracionSeguimientoLaboratorio> listResponse = new List<Ent_ValoracionSeguimientoLaboratorio>();

                bsnValoracionSeguimientoLaboratorio bsnValoracion = new bsnValoracionSeguimientoLaboratorio();

                Ent_Request request = new Ent_Request();
                list = bsnValoracion.ObtenerValoracionesParaSincronizar();
                // The progress value 80 is shared with the other two valoracion uploads, so it
                // does not change between them.
                s.avance = 80;
                s.valoracionEnviadosLaboratorio = list.Count;

                request.request = JsonConvert.SerializeObject(list);
                string response = realizaPeticion(variablesGlobales.wsInsertarValoracionLaboratorio, request);
                listResponse = JsonConvert.DeserializeObject<List<Ent_ValoracionSeguimientoLaboratorio>>(response);
                s.valoracionEnviadosLaboratorio = listResponse.Count;

                foreach (Ent_ValoracionSeguimientoLaboratorio item in listResponse)
                {
                    // A returned row whose hash is unknown locally is ignored; only existing local
                    // rows are updated.
                    if (bsnValoracion.existeValoracion(item.hashValoracion))
                    {
                        bsnValoracion.actualizarValoracion(item);
                    }
                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                s.valoracionEnviadosLaboratorio = 0;
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Unlike the laboratory step, pending and returned counts go to two separate fields.
        /// Example: 10 pending and 8 returned gives valoracionTotalSeguimiento 10 and
        /// valoracionEnviadosSeguimiento 8. If the request throws after the pending count is
        /// recorded, the catch zeroes only the sent count, so the total keeps 10.
        /// </summary>
        private bool syncinsertValoracionSeguimientoMediciones()
        {
            bool respuesta = false;
            try
            {

                List<Ent_ValoracionSeguimientoMediciones> list = new List<Ent_ValoracionSeguimientoMediciones>();
                List<Ent_ValoracionSeguimientoMediciones> listResponse = new List<Ent_ValoracionSeguimientoMediciones>();

                bsnValoracionSeguimientoMediciones bsnValoracion = new bsnValoracionSeguimientoMediciones();

                Ent_Request request = new Ent_Request();
                list = bsnValoracion.ObtenerValoracionesParaSincronizar();
                s.avance = 80;
                s.valoracionTotalSeguimiento = list.Count;

                request.request = JsonConvert.SerializeObject(list);
                string response = realizaPeticion(variablesGlobales.wsInsertarValoracionMediciones, request);
                listResponse = JsonConvert.DeserializeObject<List<Ent_ValoracionSeguimientoMediciones>>(response);
                s.valoracionEnviadosSeguimiento = listResponse.Count;

                foreach (Ent_ValoracionSeguimientoMediciones item in listResponse)
                {
                    if (bsnValoracion.existeValoracion(item.hashValoracion))
                    {
                        bsnValoracion.actualizarValoracion(item);
                    }
                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                s.valoracionEnviadosSeguimiento = 0;
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Insert-only download of delivery results: existeResultado decides for each row, and
        /// existing rows are not updated. An empty reply skips the loop and still returns true.
        /// </summary>
        private bool syncObtenerDEntregaResultados()
        {
            bool respuesta = false;
            try
            {

                List<Ent_DEntregaResultados> list = new List<Ent_DEntregaResultados>();

                bsnDEntregaResultados bsnResultados = new bsnDEntregaResultados();
                DateTime fechaMaxima = bsnResultados.obtenerFechaMaxima();
                string fecha = convierteFechaString(fechaMaxima);
                Ent_Request request = new Ent_Request();
                request.request = fecha;
                string response = realizaPeticion(variablesGlobales.wsObtenerDEntregaResultados, request);

                list = JsonConvert.DeserializeObject<List<Ent_DEntregaResultados>>(response);
                if(list.Count > 0)
                {
                    foreach(Ent_DEntregaResultados item in list) 
                    {
                        if (!bsnResultados.existeResultado(item))
                        {
                            bsnResultados.InsertarResultado(item);
                        }
                    }
                }



                respuesta = true;
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Every row the server returns goes to actualizarResultado with no existence check, unlike
        /// the valoracion uploads.
        /// </summary>
        private bool syncinsertDEntregaResultados()
        {
            bool respuesta = false;
            try
            {

                List<Ent_DEntregaResultados> list = new List<Ent_DEntregaResultados>();
                List<Ent_DEntregaResultados> listResponse = new List<Ent_DEntregaResultados>();

                bsnDEntregaResultados bsnDEntregaResultado = new bsnDEntregaResultados();

                Ent_Request request = new Ent_Request();
                list = bsnDEntregaResultado.ObtenerResultadosParaSincronizar();
                request.request = JsonConvert.SerializeObject(list);
                string response = realizaPeticion(variablesGlobales.wsInsertarDEntregaResultados, request);
                listResponse = JsonConvert.DeserializeObject<List<Ent_DEntregaResultados>>(response);

                foreach (Ent_DEntregaResultados item in listResponse)
                {
                    bsnDEntregaResultado.actualizarResultado(item);
                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                s.valoracionTotal = 0;
                Console.Write(ex.ToString());
            }
            return respuesta;
        }
        #endregion
        /// <summary>
        /// Downloads person–school–brigade rows and replaces them brigade by brigade instead of
        /// merging row by row. All eliminarBrigada calls run before the first insert, so none of
        /// the newly inserted rows is handed to a delete call afterwards. If any call throws, the
        /// remaining work stops and the method returns false, possibly after some eliminarBrigada
        /// calls have already run.
        /// </summary>
        private bool syncObtenerRBrigadasPersonasEscuela()
        {
            bool respuesta = false;
            try
            {

                List<Ent_RBrigadaPersonaEscuela> list = new List<Ent_RBrigadaPersonaEscuela>();

                bsnRBrigadaPersonaEscuela bsnRBrigdadaEsucla = new bsnRBrigadaPersonaEscuela();
                DateTime fechaMaxima = bsnRBrigdadaEsucla.obtenerFechaMaxima();
                string fecha = convierteFechaString(fechaMaxima);
                Ent_Request request = new Ent_Request();
                request.request = fecha;
                string response = realizaPeticion(variablesGlobales.wsObtenerRBrigadasPersonasEscuela, request);

                list = JsonConvert.DeserializeObject<List<Ent_RBrigadaPersonaEscuela>>(response);
                if(list.Count > 0)
                {
                    // Distinct keeps it to one eliminarBrigada call per brigade. Example: rows A1,
                    // A2 and B1 give brigades A and B; eliminarBrigada is called with A1 and then
                    // with B1, after which all three rows are inserted.
                    IEnumerable<string> IDBrigadas = list.Select(x => x.cveBrigada).Distinct();
                    foreach (string brigadaID in IDBrigadas)
                    {

                        // Find returns the first row of that brigade. It cannot come back null,
                        // because brigadaID was taken from this same list.
                        Ent_RBrigadaPersonaEscuela toDelete = list.Find(x => x.cveBrigada == brigadaID);

                        // Uses a fresh business object and ignores the returned bool, so a delete
                        // reported as failed still lets the inserts run.
                        if (new bsnRBrigadaPersonaEscuela().eliminarBrigada(toDelete))
                        {
                        }
                    }
                    // Every downloaded row is inserted with no existence check; only the delete
                    // pass above runs against existing local rows.
                    foreach (Ent_RBrigadaPersonaEscuela item in list)
                    {
                            bsnRBrigdadaEsucla.Insertar_RBrigadaPersonaEscuela(item);
                    }
                }
                
                respuesta = true;
                
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Upsert keyed by hashValoracion: existing valoraciones are updated and new ones inserted.
        /// </summary>
        private bool syncObtenerValoracion()
        {
            bool respuesta = false;
            try
            {

                List<Ent_DValoracion> list = new List<Ent_DValoracion>();

                BsnValoracion bsnVal = new BsnValoracion();
                DateTime fechaMaxima = bsnVal.obtenerFechaMaxima();
                string fecha = convierteFechaString(fechaMaxima);
                Ent_Request request = new Ent_Request();
                request.request = fecha;
                string response = realizaPeticion(variablesGlobales.wsObtenerValoracion, request);

                list = JsonConvert.DeserializeObject<List<Ent_DValoracion>>(response);

                foreach (Ent_DValoracion item in list)
                {
                    if (bsnVal.existeValoracion(item.hashValoracion))
                    {
                        bsnVal.actualizarValoracion(item);
                    }
                    else
                    {
                        bsnVal.InsertarValoracion(item);
                    }
                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Main valoracion upload. valoracionTotal gets the pending count and valoracionEnviados
        /// the returned count. Returned rows are upserted by hash, so a row the server returns that
        /// is missing locally is inserted; the seguimiento uploads drop such rows instead. On
        /// failure only valoracionTotal is reset to 0.
        /// </summary>
        private bool syncinsertValoracion()
        {
            bool respuesta = false;
            try
            {

                List<Ent_DValoracion> list = new List<Ent_DValoracion>();
                List<Ent_DValoracion> listResponse = new List<Ent_DValoracion>();

                BsnValoracion bsnValoracion = new BsnValoracion();

                Ent_Request request = new Ent_Request();
                list = bsnValoracion.ObtenerValoraacionesParaSincronizar();
                s.avance = 80;
                s.valoracionTotal = list.Count;

                request.request = JsonConvert.SerializeObject(list);
                string response = realizaPeticion(variablesGlobales.wsInsertarValoracion, request);
                listResponse = JsonConvert.DeserializeObject<List<Ent_DValoracion>>(response);
                s.valoracionEnviados = listResponse.Count;

                foreach (Ent_DValoracion item in listResponse)
                {
                    if (bsnValoracion.existeValoracion(item.hashValoracion))
                    {
                        bsnValoracion.actualizarValoracion(item);
                    }
                    else
                    {
                        bsnValoracion.InsertarValoracion(item);
                    }
                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                s.valoracionTotal = 0;
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Child upload at progress 60. niñosTotal gets the pending count and niñosEnviados the
        /// returned count, and returned rows are upserted by cveNino. Example: 4 pending and 4
        /// returned, all known locally, gives 4 updates and 0 inserts.
        /// </summary>
        private bool syncinsertNino()
        {
            bool respuesta = false;
            try
            {

                List<Ent_DNino> list = new List<Ent_DNino>();
                List<Ent_DNino> listResponse = new List<Ent_DNino>();

                bsnDNino bsn = new bsnDNino();

                Ent_Request request = new Ent_Request();
                list = bsn.ObtenerNinossParaSincronizar();
                s.avance = 60;
                s.niñosTotal = list.Count;

                request.request = JsonConvert.SerializeObject(list);
                string response = realizaPeticion(variablesGlobales.wsInsertarNinos, request);
                listResponse = JsonConvert.DeserializeObject<List<Ent_DNino>>(response);
                // Set before the merge loop. If an upsert throws, niñosEnviados keeps the returned
                // count while the catch sets niñosTotal to 0.
                s.niñosEnviados = listResponse.Count;
                foreach (Ent_DNino item in listResponse)
                {
                    if (bsn.existeNino(item.cveNino))
                    {
                        bsn.actualizarNino(item);
                    }
                    else
                    {
                        bsn.InsertarNino(item);
                    }
                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                s.niñosTotal = 0;
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Tutor upload at progress 40, with the same pending/returned counters and upsert as the
        /// child upload, keyed by cveTutor. The catch zeroes tutorTotal only.
        /// </summary>
        private bool syncinsertTutor()
        {
            bool respuesta = false;
            try
            {

                List<Ent_DTutor> list = new List<Ent_DTutor>();
                List<Ent_DTutor> listResponse = new List<Ent_DTutor>();

                bsnDTutor bsn = new bsnDTutor();

                Ent_Request request = new Ent_Request();
                list = bsn.obtenerTutoresSubir();
                s.avance = 40;
                s.tutorTotal = list.Count;

                request.request = JsonConvert.SerializeObject(list);
                string response = realizaPeticion(variablesGlobales.wsInsertarTutor, request);
                listResponse = JsonConvert.DeserializeObject<List<Ent_DTutor>>(response);
                s.tutorEnviados = listResponse.Count;

                foreach (Ent_DTutor item in listResponse)
                {
                    if (bsn.existetutor(item.cveTutor))
                    {
                        bsn.actualizartutor(item);
                    }
                    else
                    {
                        bsn.Insertartutor(item);
                    }
                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                s.tutorTotal = 0;
                Console.Write(ex.ToString());
            }
            return respuesta;
        }
        /// <summary>
        /// sincroniza los registros de brigadistas que no han sido subidos al web service
        /// </summary>
        /// <returns>si se realizaron operasiones de actualiacion e isertado correctamente retorna true en caso contrario false</returns>
        private bool syncinsertBrigasita()
        {
            // First upload step, so avance becomes 20 here. Returned brigadistas are upserted by
            // cveOperador, and brigadistaTotal and brigadistaEnviados record the pending and
            // returned counts.
            bool respuesta = false;
            try
            {

                List<Ent_DBrigadista> list = new List<Ent_DBrigadista>();
                List<Ent_DBrigadista> listResponse = new List<Ent_DBrigadista>();

                bsnDBrigadista bsn = new bsnDBrigadista();

                Ent_Request request = new Ent_Request();
                list = bsn.obtenerBrigadistasSubir();
                s.avance = 20;
                s.brigadistaTotal = list.Count;

                request.request = JsonConvert.SerializeObject(list);
                string response = realizaPeticion(variablesGlobales.wsInsertarBrigadistaNuevo, request);
                listResponse = JsonConvert.DeserializeObject<List<Ent_DBrigadista>>(response);
                s.brigadistaEnviados = listResponse.Count;
                foreach (Ent_DBrigadista item in listResponse)
                {
                    if (bsn.existeOperador(item.cveOperador))
                    {
                        bsn.actualizarBrigadista(item);
                    }
                    else
                    {
                        bsn.InsertarBrigadista(item);
                    }
                }
                respuesta = true;
            }
            catch (Exception ex)
            {
                s.brigadistaTotal = 0;
                Console.Write(ex.ToString());
            }
            return respuesta;
        }
        /// <summary>
        /// convierte una fecha de tipo date a un string con el formato de fecha configurado
        /// </summary>
        /// <param name="fecha">fecha que sepuede convertir</param>
        /// <returns>la fecha convertida a string</returns>
        private string convierteFechaString(DateTime fecha)
        {
            // Every download step sends this text as its only request value, so the format in
            // variablesGlobales.fotmatoFecha sets the date text all of them send. ToString with a
            // format uses the current culture for culture-dependent parts such as the "/" date
            // separator and month names. The result can therefore differ between machines with
            // different regional settings.
            return fecha.ToString(variablesGlobales.fotmatoFecha);
        }
        /// <summary>
        /// obtine las unidades de salud desde el web servicre e inserta o actualuza la base local
        /// </summary>
        /// <returns>si se rewazaron operasiones de actualiacion e isertado correctamente retorna true en caso contrario false</returns>
        private bool syncObtenerUnidadesSalud()
        {
            // Does not use realizaPeticion. It builds the POST itself, adds the device key from
            // Escuela.getInstance().cveDispositivo as a "dispositivo" header, and unwraps the
            // reply itself.
            bool respuesta = false;
            try
            {

                List<Ent_Cat_UnidadMedica> list = new List<Ent_Cat_UnidadMedica>();

                bsnCatUnidadMedica bsn = new bsnCatUnidadMedica();
                DateTime fechaMaxima = bsn.obtenerFechaMaxima();
                string fecha = convierteFechaString(fechaMaxima);
                Ent_Request request = new Ent_Request();
                request.request = fecha;
                // The whole Ent_Request wrapper is serialized and sent as UTF-8 JSON, with the
                // formatted date in request.request.
                string json = JsonConvert.SerializeObject(request);
                var data = Encoding.UTF8.GetBytes(json);
                var httpRequest = (HttpWebRequest)WebRequest.Create(variablesGlobales.wsObtenerUM);
                httpRequest.Method = "POST";
                httpRequest.ContentType = "application/json";
                httpRequest.Headers.Add("dispositivo", Escuela.getInstance().cveDispositivo);
                // The body has to be written and the request stream closed before GetResponse is
                // called; HttpWebRequest completes the request on that call.
                var requestStream = httpRequest.GetRequestStream();
                requestStream.Write(data, 0, data.Length);
                requestStream.Close();
                string responseString;
                // GetResponse throws WebException on error status codes and network failures. The
                // catch below turns that into a false result before any local change is made.
                using (var response = httpRequest.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    responseString = reader.ReadToEnd();
                }
                // The reply is an Ent_Response envelope whose response field holds the list as a
                // JSON string, hence the two deserializations.
                Ent_Response apiResponse = JsonConvert.DeserializeObject<Ent_Response>(responseString);

                list = JsonConvert.DeserializeObject<List<Ent_Cat_UnidadMedica>>(apiResponse.response);

                // Upsert: existeUnidadMeedica decides between update and insert for each health
                // unit.
                foreach (Ent_Cat_UnidadMedica item in list)
                {
                    if (bsn.existeUnidadMeedica(item))
                    {
                        bsn.actualizarUnidadMedica(item);
                    }
                    else
                    {
                        bsn.insertarUnidadMedica(item);
                    }
                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Tutor download: upsert by cveTutor, the same merge the tutor upload applies to its
        /// returned rows.
        /// </summary>
        private bool syncObtenerTutor()
        {
            bool respuesta = false;
            try
            {

                List<Ent_DTutor> list = new List<Ent_DTutor>();

                bsnDTutor bsn = new bsnDTutor();
                DateTime fechaMaxima = bsn.obtenerFechaMaxima();
                string fecha = convierteFechaString(fechaMaxima);
                Ent_Request request = new Ent_Request();
                request.request = fecha;
                string response = realizaPeticion(variablesGlobales.wsObtenerTutor, request);

                list = JsonConvert.DeserializeObject<List<Ent_DTutor>>(response);

                foreach (Ent_DTutor item in list)
                {
                    if (bsn.existetutor(item.cveTutor))
                    {
                        bsn.actualizartutor(item);
                    }
                    else
                    {
                        bsn.Insertartutor(item);
                    }
                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// School catalog download. The inverted existence check still gives an upsert keyed by
        /// cveEscuela.
        /// </summary>
        private bool syncObtenerEscuela()
        {
            bool respuesta = false;
            try
            {

                List<Ent_Cat_Escuela> list = new List<Ent_Cat_Escuela>();

                BsnEscuela bsn = new BsnEscuela();
                DateTime fechaMaxima = bsn.obtenerFechaMaxima();
                string fecha = convierteFechaString(fechaMaxima);
                Ent_Request request = new Ent_Request();
                request.request = fecha;
                string response = realizaPeticion(variablesGlobales.wsObtenerEscuela, request);

                list = JsonConvert.DeserializeObject<List<Ent_Cat_Escuela>>(response);

                foreach (Ent_Cat_Escuela item in list)
                {
                    if (!bsn.existeEscuela(item.cveEscuela))
                    {
                        bsn.insertarEscuela(item);
                    }
                    else
                    {
                        bsn.actualizarEscuela(item);
                    }
                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Brigadista download at progress 81. Insert-only: a brigadista whose cveOperador already
        /// exists locally is skipped, while the brigadista upload updates such rows.
        /// </summary>
        private bool syncObtenerBrigadistas()
        {
            bool respuesta = false;
            try
            {

                List<Ent_DBrigadista> list = new List<Ent_DBrigadista>();

                bsnDBrigadista bsn = new bsnDBrigadista();
                DateTime fechaMaxima = bsn.obtenerFechaMaxima();
                string fecha = convierteFechaString(fechaMaxima);
                Ent_Request request = new Ent_Request();
                request.request = fecha;
                // Set before the request, so progress reads 81 even when the request fails.
                s.avance = 81;

                string response = realizaPeticion(variablesGlobales.wsObtenerBrigadista, request);

                list = JsonConvert.DeserializeObject<List<Ent_DBrigadista>>(response);

                foreach (Ent_DBrigadista item in list)
                {
                    if (!bsn.existeOperador(item.cveOperador))
                    {
                        bsn.InsertarBrigadista(item);
                    }
                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Child download. descargaNiños records how many rows arrived, not how many were new, and
        /// rows are upserted by cveNino.
        /// </summary>
        private bool syncObtenerNinos()
        {
            bool respuesta = false;
            try
            {

                List<Ent_DNino> list = new List<Ent_DNino>();

                bsnDNino bsn = new bsnDNino();
                DateTime fechaMaxima = bsn.obtenerFechaMaxima();
                string fecha = convierteFechaString(fechaMaxima);
                Ent_Request request = new Ent_Request();
                request.request = fecha;
                string response = realizaPeticion(variablesGlobales.wsObtenerNinos, request);

                list = JsonConvert.DeserializeObject<List<Ent_DNino>>(response);
                s.descargaNiños = list.Count;
                foreach (Ent_DNino item in list)
                {
                    if (bsn.existeNino(item.cveNino))
                    {
                        bsn.actualizarNino(item);
                    }
                    else
                    {
                        bsn.InsertarNino(item);
                    }
                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Runs first in ProcesosSync. Sends every pending device activation as a JSON array in the
        /// request string to wsRegDispJurisdiccion, using the same hand-built POST and Ent_Response
        /// unwrapping as the health-unit download. Each activation in the reply goes to
        /// ActualizarActivacion. With nothing pending the body carries "[]", and the reply is
        /// processed the same way.
        /// </summary>
        private bool activarJurisdiccion()
        {
            bool respuesta = false;
            try
            {


                Ent_Request request = new Ent_Request();

                bsnActivaJurisdiccion bsn = new bsnActivaJurisdiccion();
                List<Ent_ActivacionDsipositivo> list = bsn.ObtenerActivacionesParaSincronizar();
                string activaciones = JsonConvert.SerializeObject(list);
                request.request = activaciones;

                string json = JsonConvert.SerializeObject(request);
                var data = Encoding.UTF8.GetBytes(json);

                var httpRequest = (HttpWebRequest)WebRequest.Create(variablesGlobales.wsRegDispJurisdiccion);
                httpRequest.Method = "POST";
                httpRequest.ContentType = "application/json";
                httpRequest.Headers.Add("dispositivo", Escuela.getInstance().cveDispositivo);
                var requestStream = httpRequest.GetRequestStream();
                requestStream.Write(data, 0, data.Length);
                requestStream.Close();
                string responseString;
                using (var response = httpRequest.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    responseString = reader.ReadToEnd();
                }
                Ent_Response apiResponse = JsonConvert.DeserializeObject<Ent_Response>(responseString);
                // The list variable is reused: after this line it holds the server's activations,
                // not the ones sent.
                list = JsonConvert.DeserializeObject<List<Ent_ActivacionDsipositivo>>(apiResponse.response);

                foreach (Ent_ActivacionDsipositivo item in list)
                {
                    bsn.ActualizarActivacion(item);
                }
                respuesta = true;
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Jurisdiction catalog download. existeJurisdiccion receives the whole row and chooses
        /// between update and insert.
        /// </summary>
        private bool syncObtenerJurisdiccion()
        {
            bool respuesta = false;
            try
            {

                List<Ent_Cat_Jurisdiccion> list = new List<Ent_Cat_Jurisdiccion>();

                bsnCatJurisdiccion bsn = new bsnCatJurisdiccion();
                DateTime fechaMaxima = bsn.obtenerFechaMaxima();
                string fecha = convierteFechaString(fechaMaxima);
                Ent_Request request = new Ent_Request();
                request.request = fecha;
                string response = realizaPeticion(variablesGlobales.wsObtenerJur, request);

                list = JsonConvert.DeserializeObject<List<Ent_Cat_Jurisdiccion>>(response);

                foreach (Ent_Cat_Jurisdiccion item in list)
                {
                    if (bsn.existeJurisdiccion(item))
                    {
                        bsn.actualizarJurisdiccion(item);
                    }
                    else
                    {
                        bsn.insertaJurisdiccion(item);
                    }
                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Role download: upsert keyed by cveOperador, using InsertarBrigadista for new operators
        /// and actualizarBrigadistaTol for known ones.
        /// </summary>
        private bool syncObtenerBrigadistasRol()
        {
            bool respuesta = false;
            try
            {

                List<Ent_DBrigadista_Roles> list = new List<Ent_DBrigadista_Roles>();

                bsnDBrigadistaRoles bsn = new bsnDBrigadistaRoles();
                DateTime fechaMaxima = bsn.obtenerFechaMaxima();
                string fecha = convierteFechaString(fechaMaxima);
                Ent_Request request = new Ent_Request();
                request.request = fecha;
                string response = realizaPeticion(variablesGlobales.wsObtenerBrigadistaRol, request);

                list = JsonConvert.DeserializeObject<List<Ent_DBrigadista_Roles>>(response);

                foreach (Ent_DBrigadista_Roles item in list)
                {
                    if (!bsn.existeOperador(item.cveOperador))
                    {
                        bsn.InsertarBrigadista(item);
                    }
                    else
                    {
                        bsn.actualizarBrigadistaTol(item);
                    }
                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Child–school link download. existeRelNinoEscuelan chooses between insert and update for
        /// each row.
        /// </summary>
        private bool syncObtenerRelNinoEscuela()
        {
            bool respuesta = false;
            try
            {

                List<Ent_RelNinoEscuela> list = new List<Ent_RelNinoEscuela>();

                BsnRelNinoEscuela bsn = new BsnRelNinoEscuela();
                DateTime fechaMaxima = bsn.obtenerFechaMaxima();
                string fecha = convierteFechaString(fechaMaxima);
                Ent_Request request = new Ent_Request();
                request.request = fecha;
                string response = realizaPeticion(variablesGlobales.wsObtenerRelNinoEscuela, request);

                list = JsonConvert.DeserializeObject<List<Ent_RelNinoEscuela>>(response);

                foreach (Ent_RelNinoEscuela item in list)
                {
                    if (!bsn.existeRelNinoEscuelan(item))
                    {
                        bsn.insertaRelNinoEscuelan(item);
                    }
                    else
                    {
                        bsn.actualizaRelNinoEscuelan(item);
                    }
                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Role upload: sends obtenerBrigadistasSubir from the roles business object and upserts
        /// each returned row by cveOperador. No progress value or counter is set.
        /// </summary>
        private bool syncinsertBrigasitaRol()
        {
            bool respuesta = false;
            try
            {

                List<Ent_DBrigadista_Roles> list = new List<Ent_DBrigadista_Roles>();
                List<Ent_DBrigadista_Roles> listResponse = new List<Ent_DBrigadista_Roles>();

                bsnDBrigadistaRoles bsn = new bsnDBrigadistaRoles();

                Ent_Request request = new Ent_Request();
                list = bsn.obtenerBrigadistasSubir();

                request.request = JsonConvert.SerializeObject(list);
                string response = realizaPeticion(variablesGlobales.wsinsertarBrigadistaRol, request);
                listResponse = JsonConvert.DeserializeObject<List<Ent_DBrigadista_Roles>>(response);

                foreach (Ent_DBrigadista_Roles item in listResponse)
                {
                    if (bsn.existeOperador(item.cveOperador))
                    {
                        bsn.actualizarBrigadistaTol(item);
                    }
                    else
                    {
                        bsn.InsertarBrigadista(item);
                    }
                }
                respuesta = true;
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Uploads HBrigadaPersonaEscuela rows, and each returned row goes to
        /// actualizarHbrigadaEscuelaPersona unconditionally. ProcesosSync has no download step for
        /// this table.
        /// </summary>
        private bool syncinsertHbrigadaPersonasEscuela()
        {
            bool respuesta = false;
            try
            {

                List<Ent_HBrigadaPersonaEscuela> list = new List<Ent_HBrigadaPersonaEscuela>();
                List<Ent_HBrigadaPersonaEscuela> listResponse = new List<Ent_HBrigadaPersonaEscuela>();

                bsnHBrigadaPersonaEscuela bsn = new bsnHBrigadaPersonaEscuela();

                Ent_Request request = new Ent_Request();
                list = bsn.obtenerBrigadistasSubir();

                request.request = JsonConvert.SerializeObject(list);
                string response = realizaPeticion(variablesGlobales.wsinsertarHBrigadaEscuelaPersona, request);
                listResponse = JsonConvert.DeserializeObject<List<Ent_HBrigadaPersonaEscuela>>(response);

                foreach (Ent_HBrigadaPersonaEscuela item in listResponse)
                {
                    bsn.actualizarHbrigadaEscuelaPersona(item);
                }
                respuesta = true;
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Uploads RBrigadaPersonaEscuela rows and writes each returned row back unconditionally.
        /// This runs before syncObtenerRBrigadasPersonasEscuela, whose per-brigade delete and
        /// insert then act on the local table.
        /// </summary>
        private bool syncinsertRbrigadaPersonasEscuela()
        {
            bool respuesta = false;
            try
            {

                List<Ent_RBrigadaPersonaEscuela> list = new List<Ent_RBrigadaPersonaEscuela>();
                List<Ent_RBrigadaPersonaEscuela> listResponse = new List<Ent_RBrigadaPersonaEscuela>();

                bsnRBrigadaPersonaEscuela bsn = new bsnRBrigadaPersonaEscuela();

                Ent_Request request = new Ent_Request();

                list = bsn.obtenerBrigadistasSubir();
                request.request = JsonConvert.SerializeObject(list);

                string response = realizaPeticion(variablesGlobales.wsinsertarRBrigadaEscuelaPersona, request);
                listResponse = JsonConvert.DeserializeObject<List<Ent_RBrigadaPersonaEscuela>>(response);

                foreach (Ent_RBrigadaPersonaEscuela item in listResponse)
                {
                    bsn.actualizarRbrigadaEscuelaPersona(item);

                }
                respuesta = true;
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Child–school link upload. Unlike the child–health-unit upload, a returned link that is
        /// missing locally is inserted instead of dropped.
        /// </summary>
        private bool syncinsertREscuelaNino()
        {
            bool respuesta = false;
            try
            {

                List<Ent_RelNinoEscuela> list = new List<Ent_RelNinoEscuela>();
                List<Ent_RelNinoEscuela> listResponse = new List<Ent_RelNinoEscuela>();

                BsnRelNinoEscuela bsnRelEscuelaNino = new BsnRelNinoEscuela();

                Ent_Request request = new Ent_Request();
                list = bsnRelEscuelaNino.ObtenerRelEscuelaNiñoParaSincronizar();
                request.request = JsonConvert.SerializeObject(list);
                string response = realizaPeticion(variablesGlobales.wsinsetarrRelNinoEscuela, request);
                listResponse = JsonConvert.DeserializeObject<List<Ent_RelNinoEscuela>>(response);

                foreach (Ent_RelNinoEscuela item in listResponse)
                {
                    if (bsnRelEscuelaNino.existeRelNinoEscuelan(item))
                    {
                        bsnRelEscuelaNino.actualizaRelNinoEscuelan(item);
                    }
                    else
                    {
                        bsnRelEscuelaNino.insertaRelNinoEscuelan(item);
                    }

                }

                respuesta = true;
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;
        }

        /// <summary>
        /// Access-record upload. The pending list comes from
        /// bsnAccesos.ObtenerActivacionesParaSincronizar, and each returned record goes to
        /// Actualizaracceso. ProcesosSync has no matching download step.
        /// </summary>
        private bool syncinsertDaAccesos()
        {
            bool respuesta = false;
            try
            {

                List<Ent_DAccesos> list = new List<Ent_DAccesos>();
                List<Ent_DAccesos> listResponse = new List<Ent_DAccesos>();

                bsnAccesos bsn = new bsnAccesos();

                Ent_Request request = new Ent_Request();
                list = bsn.ObtenerActivacionesParaSincronizar();

                request.request = JsonConvert.SerializeObject(list);
                string response = realizaPeticion(variablesGlobales.wsRegAcceso, request);
                listResponse = JsonConvert.DeserializeObject<List<Ent_DAccesos>>(response);

                foreach (Ent_DAccesos item in listResponse)
                {
                    bsn.Actualizaracceso(item);
                }
                respuesta = true;
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
            return respuesta;

        }

    }
}
