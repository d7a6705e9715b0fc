-- DORTANOR Escolares: local database schema (Jet/Access dialect).
-- One statement per ';'-terminated statement; comments on their own lines.
-- Names are used as the program's SQL spells them (DNiño, cveNiño, años...).
-- Jet matches names without regard to case, so the code's cveniño / cveNiño,
-- dvaloracion / DValoracion, cescuela / CEscuela, RniñoEscuela / RNiñoEscuela,
-- DTUtor / DTutor, cveDMPadre / cveDMpadre, cveOidoinfecciones / cveOidoInfecciones
-- and cveGRupo / cveGrupo all name the same objects.
-- Dates are DATETIME; the program writes many of them as 'dd/MM/yyyy HH:mm:ss' text.
-- cveEstatusSync: 1 new, 3 edited after sync, 10 synced.

-- =====================================================================
-- TABLES: catalogues
-- =====================================================================

CREATE TABLE CEntidad (
  cveEntidad LONG NOT NULL PRIMARY KEY,
  cveAprendo TEXT(10),
  descripcion TEXT(100)
);

CREATE TABLE CJurisdiccion (
  cveEntidad LONG NOT NULL,
  cveJurisdiccion LONG NOT NULL,
  descripcion TEXT(150),
  cveUsuario TEXT(100),
  [contraseña] TEXT(255),
  nombre_responsable TEXT(150),
  fechaActualizacion DATETIME,
  CONSTRAINT PK_CJurisdiccion PRIMARY KEY (cveEntidad, cveJurisdiccion)
);

CREATE TABLE CEscuela (
  cveEscuela TEXT(20) NOT NULL PRIMARY KEY,
  nombre TEXT(200),
  cveTurno LONG,
  cveUsuario TEXT(100),
  [contraseña] TEXT(255),
  nombre_responsable TEXT(150),
  fechaActualizacion DATETIME,
  cveEntidad LONG,
  cveJurisdiccion LONG,
  cveMunicipio LONG,
  domicilio TEXT(255),
  cp TEXT(10),
  cveEstatusSync LONG
);

CREATE TABLE CUnidadMedica (
  clues TEXT(20) NOT NULL PRIMARY KEY,
  cveInstitucion LONG,
  cveEntidad LONG,
  cveJurisdiccion LONG,
  cveMunicipio LONG,
  cveLocalidad LONG,
  descripcion TEXT(200),
  contra TEXT(255),
  nombre_responsable TEXT(150),
  fechaActualizacion DATETIME
);

-- Device activation (licence check, activador / bsnAcceso.activaSoftware).
-- Shipped empty on purpose: no activation rows, no clave values.
-- validado is text: the program queries it as validado = '1'.
CREATE TABLE CJurisdiccionActivador (
  cveEntidad LONG,
  cveJurisdiccion LONG,
  clave TEXT(255),
  cveDispositivo TEXT(100),
  validado TEXT(10),
  cveEscuela TEXT(20),
  fechaInstalacion DATETIME,
  accion LONG
);

-- Where the database lives (written only, by bsnAcceso.actualizarRutaBd). One row.
CREATE TABLE CBaseDatos (
  acceso TEXT(255),
  servidor LONG
);

CREATE TABLE CProfesion (
  cveProfesion LONG NOT NULL PRIMARY KEY,
  descripcion TEXT(100)
);

-- Roles: 5 Capturista and 6 Brigadista otro (OBTIENE_ROL, school side),
-- 1 Responsable jurisdiccional and 2 Coordinador de Brigada (OBTIENE_ROL_JUR).
CREATE TABLE CRol (
  cveRol LONG NOT NULL PRIMARY KEY,
  descripcion TEXT(100)
);

-- Reasons for deactivation; 5 is the role change written by bsnBrigadista.bajaBrigadistaRolCapturista.
CREATE TABLE CMotivoBaja (
  cveMotivoBaja LONG NOT NULL PRIMARY KEY,
  descripcion TEXT(100)
);

CREATE TABLE CNivelEscolar (
  cveNivelEscolar LONG NOT NULL PRIMARY KEY,
  descripcion TEXT(100)
);

CREATE TABLE CGradoEscolar (
  cveGradoEscolar LONG NOT NULL PRIMARY KEY,
  descripcion TEXT(100)
);

CREATE TABLE CGrupoEscolar (
  cveGrupo LONG NOT NULL PRIMARY KEY,
  descripcion TEXT(50)
);

CREATE TABLE CParentesco (
  cveParentesco LONG NOT NULL PRIMARY KEY,
  descripcion TEXT(100)
);

CREATE TABLE CPeriodoLactancia (
  cvePeriodo LONG NOT NULL PRIMARY KEY,
  descripcion TEXT(100)
);

-- Affiliation institutions; keys and texts match entrega_resultados(_um).instituciones.
CREATE TABLE CInstitucion (
  cveInstitucion LONG NOT NULL PRIMARY KEY,
  descripcion TEXT(100)
);

-- Attendance at the delivery of results; texts match obtenerValorAsistencia ("Si"/"No").
CREATE TABLE CAsistencia (
  cveAsistencia LONG NOT NULL PRIMARY KEY,
  descripcion TEXT(50)
);

-- 1 Sí, 0 No, 2 No sabe (ear questions, parents' diabetes).
CREATE TABLE COpcionesSiNoSeSabe (
  cveOpcion LONG NOT NULL PRIMARY KEY,
  descripcion TEXT(50)
);

-- Visual acuity per eye: 1-2 normal, 3-8 below normal.
CREATE TABLE COpcionesOjo (
  cveAgudezaVisual LONG NOT NULL PRIMARY KEY,
  descripcion TEXT(50)
);

CREATE TABLE COpcionesNumeroVeces (
  cveOpcion LONG NOT NULL PRIMARY KEY,
  descripcion TEXT(100)
);

CREATE TABLE COpcionesNumeroHrs (
  cveOpcion LONG NOT NULL PRIMARY KEY,
  descripcion TEXT(100)
);

CREATE TABLE COpcionesNumeroVasos (
  cveOpcion LONG NOT NULL PRIMARY KEY,
  descripcion TEXT(100)
);

-- Report type at the health unit (reporte_lista_nominal_um): 1 all appointments, 2 last appointment.
CREATE TABLE CTipoConsulta (
  cveTipo LONG NOT NULL PRIMARY KEY,
  descripcion TEXT(100)
);

-- Recommendations printed with the results (bsnUnidadSalud.obtieneRecomendacionesBD).
-- Keys: cveRiesgo = cveRiesgoValoracion (-1, 1..5), cveTallaEdad = BtallaParaEdad (-1, 0, 1),
-- cveRiesgoVisual = BcveClasifAgudezaVisual (-1, 0, 1), cveRiesgoAuditiva (-1, 0, 1, 2).
CREATE TABLE [CRecomendacionesNiño] (
  cveRiesgo LONG NOT NULL,
  cveTallaEdad LONG NOT NULL,
  cveRiesgoVisual LONG NOT NULL,
  cveRiesgoAuditiva LONG NOT NULL,
  recomendacionNutricional TEXT(255),
  recomendacionTalla TEXT(255),
  recomendacionVisual TEXT(255),
  recomendacionAuditiva TEXT(255),
  CONSTRAINT PK_CRecomendacionesNino PRIMARY KEY (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva)
);

CREATE TABLE [CRecomendacionesNiña] (
  cveRiesgo LONG NOT NULL,
  cveTallaEdad LONG NOT NULL,
  cveRiesgoVisual LONG NOT NULL,
  cveRiesgoAuditiva LONG NOT NULL,
  recomendacionNutricional TEXT(255),
  recomendacionTalla TEXT(255),
  recomendacionVisual TEXT(255),
  recomendacionAuditiva TEXT(255),
  CONSTRAINT PK_CRecomendacionesNina PRIMARY KEY (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva)
);

-- =====================================================================
-- TABLES: volunteers, brigades, access
-- =====================================================================

CREATE TABLE DBrigadista (
  cveOperador TEXT(20) NOT NULL PRIMARY KEY,
  nombre TEXT(100),
  aPaterno TEXT(100),
  aMaterno TEXT(100),
  fecNacimiento DATETIME,
  cveSexo LONG,
  email TEXT(150),
  cveEntidadNacimiento LONG,
  cveEntidadDomicilio LONG,
  cveJurisdiccionDomicilio LONG,
  cveProfesion LONG,
  Bpasante LONG,
  BAprendeOrg LONG,
  cveEstatusSync LONG,
  fecCaptura DATETIME,
  fecActualizacion DATETIME,
  fecSincronizacion DATETIME
);

CREATE TABLE DBrigadista_Roles (
  cveOperador TEXT(20) NOT NULL PRIMARY KEY,
  usuario TEXT(100),
  contrasena TEXT(255),
  cveRol LONG,
  cveMotivoBaja LONG DEFAULT -1,
  observaciones TEXT(255),
  clues TEXT(20),
  Bhabilitado LONG,
  cveEstatusSync LONG,
  fecCaptura DATETIME,
  fecActualizacion DATETIME,
  fecSincronizacion DATETIME
);

CREATE TABLE RBrigadasPersonasEscuela (
  cveEscuela TEXT(20) NOT NULL,
  cveBrigada TEXT(50) NOT NULL,
  cveOperador TEXT(20) NOT NULL,
  nombre_brigada TEXT(100),
  cveEstatusSync LONG,
  fecCaptura DATETIME,
  fecActualizacion DATETIME,
  fecSincronizacion DATETIME,
  CONSTRAINT PK_RBrigadasPersonasEscuela PRIMARY KEY (cveEscuela, cveBrigada, cveOperador)
);

CREATE TABLE HBrigadasPersonasEscuela (
  cveEscuela TEXT(20),
  cveBrigada TEXT(50),
  cveOperador TEXT(20),
  nombre_brigada TEXT(100),
  cveEstatusSync LONG,
  fecCaptura DATETIME,
  fecActualizacion DATETIME,
  fecSincronizacion DATETIME,
  fechaInsertoHistorico DATETIME
);

CREATE TABLE DAccesos (
  cveEscuela TEXT(20),
  cveEstatusSync LONG,
  fechaActualizacion DATETIME
);

-- =====================================================================
-- TABLES: children and tutors
-- =====================================================================

CREATE TABLE DTutor (
  cveTutor TEXT(50) NOT NULL PRIMARY KEY,
  nombre TEXT(100),
  aPaterno TEXT(100),
  aMaterno TEXT(100),
  cveEntidadNacimiento LONG,
  fecNacimiento DATETIME,
  cveSexo LONG,
  curp TEXT(18),
  cveParentesco LONG,
  direccion TEXT(255),
  telefonoCasa TEXT(20),
  telefonoCelular TEXT(20),
  email TEXT(150),
  cveOperador TEXT(20),
  cveEstatusSync LONG,
  fecCaptura DATETIME,
  fecActualizacion DATETIME,
  fecSincronizacion DATETIME
);

-- The registration INSERT (bsnNi_o) leaves the background columns out; the screens
-- parse them without a check, hence DEFAULT -1.
CREATE TABLE [DNiño] (
  [cveNiño] TEXT(50) NOT NULL PRIMARY KEY,
  nombre TEXT(100),
  aPaterno TEXT(100),
  aMaterno TEXT(100),
  cveEntidadNacimiento LONG,
  fecNacimiento DATETIME,
  cveSexo LONG,
  curp TEXT(18),
  cveAfiliacion LONG,
  numAfiliacion TEXT(30),
  cveNivelEscolar LONG,
  cveGradoEscolar LONG,
  cveGrupo LONG,
  BConsentimiento LONG,
  cveOperador TEXT(20),
  pesoNacer DOUBLE DEFAULT -1,
  tallaNacer DOUBLE DEFAULT -1,
  cvePeriodoLactancia LONG DEFAULT -1,
  BusaLentes LONG DEFAULT -1,
  cveOidoInfecciones LONG DEFAULT -1,
  cveOidoPreguntas LONG DEFAULT -1,
  cveOidoDeformacion LONG DEFAULT -1,
  cveOidoVolumen LONG DEFAULT -1,
  cluesReferencia TEXT(20),
  cveDMmadre LONG DEFAULT -1,
  cveDMpadre LONG DEFAULT -1,
  pesoMadreEmbarazo LONG DEFAULT -1,
  cveTutor TEXT(50),
  cveEstatusSync LONG,
  fecCaptura DATETIME,
  fecActualizacion DATETIME,
  fecSincronizacion DATETIME
);

CREATE TABLE [RNiñoEscuela] (
  [cveNiño] TEXT(50) NOT NULL,
  cveEscuela TEXT(20) NOT NULL,
  cveEstatusSync LONG,
  fecCaptura DATETIME,
  fecActualizacion DATETIME,
  fecSincronizacion DATETIME,
  CONSTRAINT PK_RNinoEscuela PRIMARY KEY ([cveNiño], cveEscuela)
);

CREATE TABLE [RNiñoUnidadSalud] (
  [cveNiño] TEXT(50) NOT NULL,
  clues TEXT(20) NOT NULL,
  cveEstatusSync LONG,
  fecCaptura DATETIME,
  fecActualizacion DATETIME,
  fecSincronizacion DATETIME,
  CONSTRAINT PK_RNinoUnidadSalud PRIMARY KEY ([cveNiño], clues)
);

-- Staging table for "Generar llaves" (log_in_principal.button_Click):
-- rows without cveNiño get a key computed from school, name, surname and birth date.
CREATE TABLE tabla (
  cveEscuela TEXT(20),
  nombre TEXT(100),
  apaterno TEXT(100),
  fecNacimiento DATETIME,
  curp TEXT(18),
  [cveNiño] TEXT(50)
);

-- =====================================================================
-- TABLES: assessments and delivery of results
-- =====================================================================

-- School assessment. The eye columns stay NULL until the visual test is saved:
-- the visual screen treats an empty value as "not captured".
CREATE TABLE DValoracion (
  cveEscuela TEXT(20),
  cveBrigada TEXT(50),
  cveOperador TEXT(20),
  [cveNiño] TEXT(50),
  cveValoracion LONG,
  hashValoracion TEXT(50),
  fecValoracion DATETIME,
  peso DOUBLE,
  talla DOUBLE,
  cc DOUBLE,
  BtallaParaEdad LONG,
  tallaMadre DOUBLE,
  tallaPadre DOUBLE,
  tallaBlancoFam DOUBLE,
  tallaEvalBlancoFam LONG,
  imc DOUBLE,
  riesgoIMCparaEdad LONG,
  ICE DOUBLE,
  riesgoICE LONG,
  BclasifEdoNutricional LONG,
  fecAgudeza DATETIME,
  cveOjoIzq LONG,
  rCveOjoIzq LONG,
  cveOjoDer LONG,
  rCveOjoDer LONG,
  BcveClasifAgudezaVisual LONG,
  resumenAgudezaVisual MEMO,
  cveRiesgoValoracion LONG,
  cveGrupo LONG,
  cveEstatusSync LONG,
  fecCaptura DATETIME,
  fecActualizacion DATETIME,
  fecSincronizacion DATETIME
);

-- Health-unit follow-up: habits + vital signs + laboratory. The habits INSERT leaves the
-- vital and lab columns out; seguimiento_laboratorio and the sync parse them, hence DEFAULT -1.
-- cveS_TA and Banemia are only named by bsnValoracion.actualizarSeguimientoValoracion.
CREATE TABLE DValoracionSeguimiento (
  clues TEXT(20),
  [cveNiño] TEXT(50),
  fecValoracion DATETIME,
  cveValoracion LONG,
  hashValoracion TEXT(50),
  cveComeFrutas LONG,
  cveComeVerduras LONG,
  cveComeCasa LONG,
  cveBebidasDulces LONG,
  cveBebeAgua LONG,
  cveComeChatarra LONG,
  cveHrsTelevision LONG,
  cveHrsActividadFis LONG,
  frecuenciaCardiaca LONG DEFAULT -1,
  rFrecuenciaCardiaca LONG DEFAULT -1,
  frecuenciaRespiratoria LONG DEFAULT -1,
  rFrecuenciaRespiratoria LONG DEFAULT -1,
  temperatura DOUBLE DEFAULT -1,
  rTemperatura LONG DEFAULT -1,
  sistolica LONG DEFAULT -1,
  diastolica LONG DEFAULT -1,
  rPresionArterial LONG DEFAULT -1,
  cveS_TA LONG DEFAULT -1,
  fecEstudioLaboratorio DATETIME,
  cTotal LONG DEFAULT -1,
  cLDL LONG DEFAULT -1,
  cHDL LONG DEFAULT -1,
  trigliceridos LONG DEFAULT -1,
  creatinina DOUBLE DEFAULT -1,
  glucemia LONG DEFAULT -1,
  hemoglobina DOUBLE DEFAULT -1,
  Banemia LONG DEFAULT -1,
  recomendaciones MEMO,
  cveEstatusSync LONG,
  fecCaptura DATETIME,
  fecActualizacion DATETIME,
  fecSincronizacion DATETIME
);

-- Health-unit follow-up: nutrition + visual acuity. The measurements INSERT leaves the eye
-- columns out; the sync parses them with int.Parse, hence DEFAULT -1.
CREATE TABLE DValoracionSeguimientoMediciones (
  clues TEXT(20),
  [cveNiño] TEXT(50),
  fecValoracion DATETIME,
  cveValoracion LONG,
  hashValoracion TEXT(50),
  peso DOUBLE,
  talla DOUBLE,
  cc DOUBLE,
  BtallaParaEdad LONG,
  tallaMadre DOUBLE,
  tallaPadre DOUBLE,
  tallaBlancoFam DOUBLE,
  tallaEvalBlancoFam LONG,
  imc DOUBLE,
  riesgoIMCparaEdad LONG,
  ICE DOUBLE,
  riesgoICE LONG,
  BclasifEdoNutricional LONG,
  fecAgudeza DATETIME,
  cveOjoIzq LONG DEFAULT -1,
  rCveOjoIzq LONG DEFAULT -1,
  cveOjoDer LONG DEFAULT -1,
  rCveOjoDer LONG DEFAULT -1,
  BcveClasifAgudezaVisual LONG DEFAULT -1,
  resumenAgudezaVisual MEMO,
  cveRiesgoValoracion LONG,
  fecProximaCita DATETIME,
  cveEstatusSync LONG,
  fecCaptura DATETIME,
  fecActualizacion DATETIME,
  fecSincronizacion DATETIME
);

-- Delivery of results (school). The INSERT (bsnValoracion.grabarResultadoNiño) leaves
-- Basistencia and cveAfiliacion out; entrega_resultados and the sync parse them, hence DEFAULT -1.
CREATE TABLE DEntregaResultados (
  cveEscuela TEXT(20),
  cveBrigada TEXT(50),
  cveOperador TEXT(20),
  [cveNiño] TEXT(50),
  cveValoracion LONG,
  fecValoracion DATETIME,
  cveRiesgo LONG,
  Basistencia LONG DEFAULT -1,
  cveAfiliacion LONG DEFAULT -1,
  clues TEXT(20),
  cveEstatusSync LONG,
  fecCaptura DATETIME,
  fecActualizacion DATETIME,
  fecSincronizacion DATETIME
);

CREATE TABLE DEntregaResultadosUM (
  clues TEXT(20),
  [cveNiño] TEXT(50),
  cveValoracion LONG,
  fecValoracion DATETIME,
  cveRiesgo LONG,
  Basistencia LONG DEFAULT -1,
  cveAfiliacion LONG DEFAULT -1,
  clues2doNivel TEXT(20),
  cveEstatusSync LONG,
  fecCaptura DATETIME,
  fecActualizacion DATETIME,
  fecSincronizacion DATETIME
);

-- =====================================================================
-- VIEWS (saved queries)
-- =====================================================================

-- ---------- catalogue lists ----------

CREATE VIEW OBTIENE_ENTIDADES AS
SELECT cveEntidad, descripcion FROM CEntidad;

CREATE VIEW OBTIENE_JURISDICCION AS
SELECT cveEntidad, cveJurisdiccion, descripcion FROM CJurisdiccion;

CREATE VIEW OBTIENE_NIVEL_ESCOLAR AS
SELECT cveNivelEscolar, descripcion FROM CNivelEscolar;

CREATE VIEW OBTIENE_GRADO_ESCOLAR AS
SELECT cveGradoEscolar, descripcion FROM CGradoEscolar;

CREATE VIEW OBTIENE_GRUPO_ESCOLAR AS
SELECT cveGrupo, descripcion FROM CGrupoEscolar;

CREATE VIEW OBTIENE_PARENTESCO AS
SELECT cveParentesco, descripcion FROM CParentesco;

CREATE VIEW OBTIENE_PERIODO_LECHE_MATERNA AS
SELECT cvePeriodo, descripcion FROM CPeriodoLactancia;

CREATE VIEW OBTIENE_INSTITUCIONES AS
SELECT cveInstitucion, descripcion FROM CInstitucion;

CREATE VIEW OBTIENE_ASISTENCIA AS
SELECT cveAsistencia, descripcion FROM CAsistencia;

CREATE VIEW OBTIENE_OPCIONES_SI_NO_SE_SABE AS
SELECT cveOpcion, descripcion FROM COpcionesSiNoSeSabe;

CREATE VIEW OBTIENE_OPCIONES_OJO AS
SELECT cveAgudezaVisual, descripcion FROM COpcionesOjo;

CREATE VIEW OBTIENE_OPCIONES_NUMERO_VECES AS
SELECT cveOpcion, descripcion FROM COpcionesNumeroVeces;

CREATE VIEW OBTIENE_OPCIONES_NUMERO_HRS AS
SELECT cveOpcion, descripcion FROM COpcionesNumeroHrs;

CREATE VIEW OBTIENE_OPCIONES_NUMERO_VASOS AS
SELECT cveOpcion, descripcion FROM COpcionesNumeroVasos;

CREATE VIEW OBTIENE_TIPO_CONSULTA AS
SELECT cveTipo, descripcion FROM CTipoConsulta;

CREATE VIEW OBTIENE_MOTIVO_BAJA AS
SELECT cveMotivoBaja, descripcion FROM CMotivoBaja;

-- School-side roles (5 Capturista, 6 Brigadista otro).
CREATE VIEW OBTIENE_ROL AS
SELECT cveRol, descripcion FROM CRol WHERE cveRol IN (5, 6);

-- Jurisdiction-side profiles (1 Responsable jurisdiccional, 2 Coordinador de Brigada).
CREATE VIEW OBTIENE_ROL_JUR AS
SELECT cveRol, descripcion FROM CRol WHERE cveRol IN (1, 2);

-- Reference units for a jurisdiction; campo is the display text.
CREATE VIEW OBTIENE_UNIDADES_REFERENCIA AS
SELECT cveEntidad, cveJurisdiccion, clues, clues + ' - ' + descripcion AS campo
FROM CUnidadMedica;

-- ---------- sign-in, schools, jurisdictions, units ----------

CREATE VIEW OBTIENE_DATOS_USUARIO_ESCUELA AS
SELECT R.usuario, R.contrasena, R.cveRol, R.cveMotivoBaja, R.Bhabilitado, D.cveOperador,
       D.nombre + ' ' + D.aPaterno + ' ' + D.aMaterno AS nombreUsuario,
       B.cveEscuela, E.nombre AS nombreEscuela, B.cveBrigada,
       E.cveEntidad, N.descripcion AS entidad, E.cveJurisdiccion, J.descripcion AS jurisdiccion
FROM ((((DBrigadista_Roles R
  INNER JOIN DBrigadista D ON R.cveOperador = D.cveOperador)
  INNER JOIN RBrigadasPersonasEscuela B ON D.cveOperador = B.cveOperador)
  INNER JOIN CEscuela E ON B.cveEscuela = E.cveEscuela)
  LEFT JOIN CEntidad N ON E.cveEntidad = N.cveEntidad)
  LEFT JOIN CJurisdiccion J ON (E.cveEntidad = J.cveEntidad AND E.cveJurisdiccion = J.cveJurisdiccion);

CREATE VIEW OBTIENE_DATOS_JURISDICCION AS
SELECT J.cveUsuario, J.[contraseña], J.cveEntidad, N.descripcion AS entidad,
       J.cveJurisdiccion, J.descripcion, J.nombre_responsable
FROM CJurisdiccion J LEFT JOIN CEntidad N ON J.cveEntidad = N.cveEntidad;

CREATE VIEW OBTENER_DATOS_UNIDAD_MEDICA AS
SELECT U.clues, U.descripcion, U.cveInstitucion, U.cveEntidad, N.descripcion AS entidad,
       U.cveJurisdiccion, J.descripcion AS jurisdiccion, U.nombre_responsable
FROM (CUnidadMedica U
  LEFT JOIN CEntidad N ON U.cveEntidad = N.cveEntidad)
  LEFT JOIN CJurisdiccion J ON (U.cveEntidad = J.cveEntidad AND U.cveJurisdiccion = J.cveJurisdiccion);

CREATE VIEW OBTENER_DATOS_ESCUELA AS
SELECT cveEscuela, nombre, cveUsuario, cveEntidad, cveJurisdiccion, cveMunicipio, cveTurno, nombre_responsable
FROM CEscuela;

CREATE VIEW OBTIENE_ESCUELAS_POR_JURISDICCION AS
SELECT cveEntidad, cveJurisdiccion, cveEscuela, cveEscuela + '-' + nombre AS nombre_escuela
FROM CEscuela;

-- Assessment periods per school (first and last assessment date).
CREATE VIEW OBTIENE_PERIODOS_CAPTURA AS
SELECT cveEscuela, MIN(fecValoracion) AS fecInicio, MAX(fecValoracion) AS fecFin, COUNT(*) AS totalValoraciones
FROM DValoracion
GROUP BY cveEscuela;

-- ---------- volunteers and brigades ----------

CREATE VIEW OBTIENE_BRIGADAS_POR_ESCUELA AS
SELECT cveEscuela, cveBrigada, nombre_brigada, COUNT(cveOperador) AS numBrigadistas
FROM RBrigadasPersonasEscuela
GROUP BY cveEscuela, cveBrigada, nombre_brigada;

CREATE VIEW OBTIENE_BRIGADISTAS_POR_BRIGADA_ESCUELA AS
SELECT B.cveBrigada, B.cveEscuela, D.cveOperador, D.nombre, D.aPaterno, D.aMaterno
FROM RBrigadasPersonasEscuela B INNER JOIN DBrigadista D ON B.cveOperador = D.cveOperador;

-- Every volunteer against every brigade of each school: seleccionado 1 = member of that brigade,
-- 2 = member of another brigade of the same school, 0 = free for that school. The caller keeps
-- seleccionado in (0,1).
CREATE VIEW OBTIENE_BRIGADISTAS_PARA_EDITAR_POR_ESCUELA AS
SELECT G.cveBrigada, G.cveEscuela, D.cveOperador, D.nombre, D.aPaterno, D.aMaterno,
       iif((SELECT COUNT(*) FROM RBrigadasPersonasEscuela X
            WHERE X.cveEscuela = G.cveEscuela AND X.cveBrigada = G.cveBrigada AND X.cveOperador = D.cveOperador) > 0, 1,
           iif((SELECT COUNT(*) FROM RBrigadasPersonasEscuela Y
                WHERE Y.cveEscuela = G.cveEscuela AND Y.cveOperador = D.cveOperador) > 0, 2, 0)) AS seleccionado
FROM (SELECT DISTINCT cveEscuela, cveBrigada FROM RBrigadasPersonasEscuela) AS G, DBrigadista AS D;

CREATE VIEW OBTIENE_BRIGADISTAS_PARA_SELECCION AS
SELECT cveOperador, nombre, aPaterno, aMaterno, email, 0 AS seleccionado
FROM DBrigadista;

CREATE VIEW OBTIENE_BRIGADISTAS_PARA_SELECCION_INSERTAR AS
SELECT D.cveOperador, D.nombre, D.aPaterno, D.aMaterno, D.email, 0 AS seleccionado, B.cveEscuela
FROM DBrigadista D LEFT JOIN RBrigadasPersonasEscuela B ON D.cveOperador = B.cveOperador;

CREATE VIEW OBTIENE_BRIGADISTAS_PARA_ASIGNACION_ROL AS
SELECT B.cveBrigada, B.cveEscuela, D.cveOperador, D.nombre, D.aPaterno AS apaterno, D.aMaterno AS amaterno,
       D.email, R.cveRol AS rol, R.usuario, R.contrasena
FROM (RBrigadasPersonasEscuela B
  INNER JOIN DBrigadista D ON B.cveOperador = D.cveOperador)
  LEFT JOIN DBrigadista_Roles R ON D.cveOperador = R.cveOperador;

CREATE VIEW OBTIENE_BRIGADISTAS_ACTIVOS_PARA_BAJA AS
SELECT B.cveBrigada, B.cveEscuela, D.cveOperador, D.nombre, D.aPaterno AS apaterno, D.aMaterno AS amaterno,
       D.email, R.cveRol AS rol, R.usuario, R.contrasena
FROM (RBrigadasPersonasEscuela B
  INNER JOIN DBrigadista D ON B.cveOperador = D.cveOperador)
  INNER JOIN DBrigadista_Roles R ON D.cveOperador = R.cveOperador
WHERE R.Bhabilitado = 1 AND R.cveRol IS NOT NULL;

-- Users of a school (recuperar_contrase_a); motivo "INACTIVO" blocks re-sending the password.
CREATE VIEW BUSQUEDAS_USUARIOS AS
SELECT B.cveEscuela, D.cveOperador, D.nombre, D.aPaterno AS apaterno, D.aMaterno AS amaterno,
       D.fecNacimiento AS fecNac, D.email, R.usuario, R.contrasena, R.cveRol,
       C.descripcion AS rol,
       iif(R.cveMotivoBaja > 0, 'INACTIVO', 'ACTIVO') AS motivo
FROM ((RBrigadasPersonasEscuela B
  INNER JOIN DBrigadista D ON B.cveOperador = D.cveOperador)
  INNER JOIN DBrigadista_Roles R ON D.cveOperador = R.cveOperador)
  LEFT JOIN CRol C ON R.cveRol = C.cveRol;

-- ---------- children and tutors ----------

CREATE VIEW [OBTIENE_DATOS_NIÑO] AS
SELECT * FROM [DNiño];

CREATE VIEW OBTIENE_DATOS_TUTOR AS
SELECT T.cveTutor, T.nombre, T.aPaterno, T.aMaterno, T.cveEntidadNacimiento, T.fecNacimiento,
       T.cveSexo, T.curp, T.cveParentesco, T.direccion, T.telefonoCasa, T.telefonoCelular, T.email,
       T.cveOperador, T.cveEstatusSync, T.fecCaptura, T.fecActualizacion, T.fecSincronizacion,
       N.[cveNiño], N.cveDMmadre, N.cveDMpadre, N.pesoMadreEmbarazo
FROM DTutor T INNER JOIN [DNiño] N ON N.cveTutor = T.cveTutor;

-- Children of a school with their latest school assessment, if any (LEFT JOIN: a child
-- registered today, with no assessment, is found too).
CREATE VIEW [BUSQUEDAS_NIÑOS_MAX_CITA] AS
SELECT R.cveEscuela, N.[cveNiño], N.nombre, N.aPaterno, N.aMaterno, N.fecNacimiento,
       N.fecNacimiento AS fecNac, N.numAfiliacion, N.curp, N.cveSexo, N.cveAfiliacion, N.cveGrupo,
       N.fecCaptura, C.maxCita,
       iif(C.maxCita IS NULL, 'Sin valoración', 'Valorado') AS estatus
FROM ([RNiñoEscuela] R
  INNER JOIN [DNiño] N ON R.[cveNiño] = N.[cveNiño])
  LEFT JOIN (SELECT [cveNiño], MAX(cveValoracion) AS maxCita FROM DValoracion GROUP BY [cveNiño]) AS C
    ON N.[cveNiño] = C.[cveNiño];

CREATE VIEW [BUSQUEDAS_NIÑOS_MAX_CITA_UM] AS
SELECT R.clues, N.[cveNiño], N.nombre, N.aPaterno, N.aMaterno, N.fecNacimiento,
       N.fecNacimiento AS fecNac, N.numAfiliacion, N.curp, N.cveSexo, N.cveAfiliacion, N.cveGrupo,
       N.fecCaptura, C.maxCita,
       iif(C.maxCita IS NULL, 'Sin valoración', 'Valorado') AS estatus
FROM ([RNiñoUnidadSalud] R
  INNER JOIN [DNiño] N ON R.[cveNiño] = N.[cveNiño])
  LEFT JOIN (SELECT [cveNiño], MAX(cveValoracion) AS maxCita FROM DValoracionSeguimientoMediciones GROUP BY [cveNiño]) AS C
    ON N.[cveNiño] = C.[cveNiño];

CREATE VIEW [BUSQUEDAS_NIÑOS_PARA_VALORAR] AS
SELECT R.cveEscuela, N.[cveNiño], N.nombre, N.aPaterno, N.aMaterno, N.fecNacimiento,
       N.fecNacimiento AS fecNac, N.numAfiliacion, N.curp, N.cveSexo, N.cveGrupo, N.fecCaptura
FROM [RNiñoEscuela] R INNER JOIN [DNiño] N ON R.[cveNiño] = N.[cveNiño];

-- Follow-up search at the unit: children registered at a school (cveEscuela set) ...
CREATE VIEW [BUSQUEDAS_NIÑOS_SEGUIMIENTO] AS
SELECT R.cveEscuela, N.[cveNiño], N.nombre, N.aPaterno, N.aMaterno, N.fecNacimiento,
       N.fecNacimiento AS fecNac, N.numAfiliacion, N.curp, N.cveSexo, N.fecCaptura
FROM [RNiñoEscuela] R INNER JOIN [DNiño] N ON R.[cveNiño] = N.[cveNiño];

-- ... and children registered only at a health unit (cveEscuela NULL).
CREATE VIEW [BUSQUEDAS_NIÑOS_SEGUIMIENTO_UM] AS
SELECT E.cveEscuela, N.[cveNiño], N.nombre, N.aPaterno, N.aMaterno, N.fecNacimiento,
       N.fecNacimiento AS fecNac, N.numAfiliacion, N.curp, N.cveSexo, N.fecCaptura, U.clues
FROM ([RNiñoUnidadSalud] U
  INNER JOIN [DNiño] N ON U.[cveNiño] = N.[cveNiño])
  LEFT JOIN [RNiñoEscuela] E ON N.[cveNiño] = E.[cveNiño]
WHERE E.[cveNiño] IS NULL;

-- ---------- assessments ----------

CREATE VIEW OBTIENE_RESUMEN_VALORACIONES AS
SELECT V.[cveNiño], V.cveValoracion, V.fecValoracion AS fecVal, V.fecAgudeza AS fecAgudezaVisual,
       V.imc AS dIMC, V.ICE AS dICE,
       iif(V.BcveClasifAgudezaVisual = 1, 'Normal', iif(V.BcveClasifAgudezaVisual = 0, 'Disminuida', '')) AS agudeza,
       I.descripcion AS izquierdo, D.descripcion AS derecho,
       iif(V.cveEstatusSync = 10, 'Sincronizado', 'Pendiente') AS estatus,
       V.cveRiesgoValoracion
FROM (DValoracion V
  LEFT JOIN COpcionesOjo I ON V.cveOjoIzq = I.cveAgudezaVisual)
  LEFT JOIN COpcionesOjo D ON V.cveOjoDer = D.cveAgudezaVisual;

CREATE VIEW OBTIENE_RESUMEN_VALORACIONES_UM AS
SELECT V.[cveNiño], V.cveValoracion, V.fecValoracion AS fecVal, V.fecAgudeza AS fecAgudezaVisual,
       V.imc AS dIMC, V.ICE AS dICE,
       iif(V.BcveClasifAgudezaVisual = 1, 'Normal', iif(V.BcveClasifAgudezaVisual = 0, 'Disminuida', '')) AS agudeza,
       I.descripcion AS izquierdo, D.descripcion AS derecho,
       iif(V.cveEstatusSync = 10, 'Sincronizado', 'Pendiente') AS estatus,
       V.cveRiesgoValoracion, V.clues
FROM (DValoracionSeguimientoMediciones V
  LEFT JOIN COpcionesOjo I ON V.cveOjoIzq = I.cveAgudezaVisual)
  LEFT JOIN COpcionesOjo D ON V.cveOjoDer = D.cveAgudezaVisual;

-- Latest (largest) height per child: at school, and at the unit.
CREATE VIEW OBTIENE_MAX_TALLA_ESCUELA_UM AS
SELECT [cveNiño], MAX(talla) AS talla FROM DValoracion GROUP BY [cveNiño];

CREATE VIEW OBTIENE_MAX_TALLA_UM_UNIDAD AS
SELECT [cveNiño], MAX(talla) AS talla FROM DValoracionSeguimientoMediciones GROUP BY [cveNiño];

CREATE VIEW OBTIENE_DATOS_LABORATORIO AS
SELECT clues, [cveNiño], cveValoracion, fecValoracion, fecEstudioLaboratorio,
       frecuenciaCardiaca, rFrecuenciaCardiaca, frecuenciaRespiratoria, rFrecuenciaRespiratoria,
       temperatura, rTemperatura, sistolica, diastolica, rPresionArterial,
       cTotal, cLDL, cHDL, trigliceridos, creatinina, glucemia, hemoglobina, recomendaciones
FROM DValoracionSeguimiento;

CREATE VIEW OBTIENE_DATOS_VALORACION_HABITOS AS
SELECT clues, [cveNiño], cveValoracion, fecValoracion, fecCaptura,
       cveComeFrutas, cveComeVerduras, cveComeCasa, cveBebidasDulces, cveBebeAgua,
       cveComeChatarra, cveHrsTelevision, cveHrsActividadFis
FROM DValoracionSeguimiento;

-- ---------- delivery of results ----------

CREATE VIEW [OBTIENE_RESULTADOS_NIÑOS] AS
SELECT E.cveEscuela, N.cveNivelEscolar, N.cveGradoEscolar, E.[cveNiño], N.nombre,
       N.aPaterno AS apaterno, N.aMaterno AS amaterno, E.Basistencia, E.cveAfiliacion,
       T.email, E.cveValoracion, N.cveTutor, E.cveRiesgo, E.fecValoracion
FROM (DEntregaResultados E
  INNER JOIN [DNiño] N ON E.[cveNiño] = N.[cveNiño])
  LEFT JOIN DTutor T ON N.cveTutor = T.cveTutor;

CREATE VIEW [OBTIENE_RESULTADOS_NIÑOS_UM] AS
SELECT E.clues, N.cveNivelEscolar, N.cveGradoEscolar, E.[cveNiño], N.nombre,
       N.aPaterno AS apaterno, N.aMaterno AS amaterno, E.Basistencia, E.cveAfiliacion,
       T.email, E.cveValoracion, N.cveTutor, E.cveRiesgo, E.fecValoracion
FROM (DEntregaResultadosUM E
  INNER JOIN [DNiño] N ON E.[cveNiño] = N.[cveNiño])
  LEFT JOIN DTutor T ON N.cveTutor = T.cveTutor;

-- ---------- reports ----------
-- The report screens add consecutivo, edad_años, edad_meses, total_niños, grados_escolares and
-- grupo_escolares themselves, so no view may return columns with those names.

-- One school assessment with the child's data (results sheet). The eye class is -1 when the
-- visual test was not captured, because obtieneRecomendaciones parses it.
CREATE VIEW [REPORTE_RESULTADOS_NIÑOS] AS
SELECT V.cveEscuela, S.nombre, S.nombre AS escuela, V.[cveNiño], V.cveValoracion, V.fecValoracion,
       N.nombre AS [nombre_niño], N.aPaterno AS apaterno, N.aMaterno AS amaterno, N.fecNacimiento,
       N.cveSexo, N.curp, N.cveNivelEscolar, N.cveGradoEscolar, V.cveGrupo,
       V.peso, V.talla, V.cc, V.imc, V.ICE, V.riesgoIMCparaEdad, V.riesgoICE, V.BclasifEdoNutricional,
       V.BtallaParaEdad, V.tallaMadre, V.tallaPadre, V.tallaBlancoFam, V.tallaEvalBlancoFam,
       V.fecAgudeza, V.cveOjoIzq, V.cveOjoDer, V.resumenAgudezaVisual,
       iif(V.BcveClasifAgudezaVisual IS NULL, -1, V.BcveClasifAgudezaVisual) AS BcveClasifAgudezaVisual,
       V.cveRiesgoValoracion,
       N.cveOidoInfecciones, N.cveOidoPreguntas, N.cveOidoDeformacion, N.cveOidoVolumen
FROM (DValoracion V
  INNER JOIN [DNiño] N ON V.[cveNiño] = N.[cveNiño])
  LEFT JOIN CEscuela S ON V.cveEscuela = S.cveEscuela;

-- School results list (filtered by school, date, grade and group).
CREATE VIEW REPORTE_RESULTADOS AS
SELECT * FROM [REPORTE_RESULTADOS_NIÑOS];

CREATE VIEW [REPORTE_RESULTADOS_NIÑOS_UM] AS
SELECT M.clues, U.descripcion, M.[cveNiño], M.cveValoracion, M.fecValoracion, M.fecProximaCita,
       N.nombre AS [nombre_niño], N.aPaterno AS apaterno, N.aMaterno AS amaterno, N.fecNacimiento,
       N.cveSexo, N.curp, N.cveNivelEscolar, N.cveGradoEscolar, N.cveGrupo,
       M.peso, M.talla, M.cc, M.imc, M.ICE, M.riesgoIMCparaEdad, M.riesgoICE, M.BclasifEdoNutricional,
       M.BtallaParaEdad, M.tallaMadre, M.tallaPadre, M.tallaBlancoFam, M.tallaEvalBlancoFam,
       M.fecAgudeza, M.cveOjoIzq, M.cveOjoDer, M.resumenAgudezaVisual,
       iif(M.BcveClasifAgudezaVisual IS NULL, -1, M.BcveClasifAgudezaVisual) AS BcveClasifAgudezaVisual,
       M.cveRiesgoValoracion,
       N.cveOidoInfecciones, N.cveOidoPreguntas, N.cveOidoDeformacion, N.cveOidoVolumen
FROM (DValoracionSeguimientoMediciones M
  INNER JOIN [DNiño] N ON M.[cveNiño] = N.[cveNiño])
  LEFT JOIN CUnidadMedica U ON M.clues = U.clues;

-- Unit results list: every appointment (tipo de consulta 1) ...
CREATE VIEW REPORTE_RESULTADOS_UM AS
SELECT * FROM [REPORTE_RESULTADOS_NIÑOS_UM];

-- ... or only each child's last appointment (tipo de consulta 2).
CREATE VIEW REPORTE_RESULTADOS_UM_ULTIMA_CITA AS
SELECT R.* FROM [REPORTE_RESULTADOS_NIÑOS_UM] R
WHERE R.cveValoracion = (SELECT MAX(X.cveValoracion) FROM DValoracionSeguimientoMediciones X WHERE X.[cveNiño] = R.[cveNiño]);

-- Children of a school with their number of school assessments (nominal list).
CREATE VIEW REPORTE_NOMINAL AS
SELECT R.cveEscuela, S.nombre AS escuela, N.[cveNiño], N.nombre, N.aPaterno, N.aMaterno,
       N.fecNacimiento, N.cveSexo, N.curp, N.cveAfiliacion, N.numAfiliacion,
       N.cveNivelEscolar, N.cveGradoEscolar, N.cveGrupo, N.BConsentimiento,
       (SELECT COUNT(*) FROM DValoracion V WHERE V.[cveNiño] = N.[cveNiño] AND V.cveEscuela = R.cveEscuela) AS total_valoraciones
FROM ([RNiñoEscuela] R
  INNER JOIN [DNiño] N ON R.[cveNiño] = N.[cveNiño])
  LEFT JOIN CEscuela S ON R.cveEscuela = S.cveEscuela;

-- Consent list: the nominal list ordered by grade, group and paternal surname (numPaterno).
CREATE VIEW REPORTE_DE_CONSENTIMIENTO AS
SELECT R.*, R.aPaterno AS numPaterno FROM REPORTE_NOMINAL R;

-- =====================================================================
-- CATALOGUE ROWS
-- =====================================================================

-- States (keys as in registro_ni_o.xaml.cs generaClaveEntidad); 33 = born abroad.
-- cveAprendo (the web service's stateID) is left empty: its values are not known here.
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (1, 'Aguascalientes');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (2, 'Baja California');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (3, 'Baja California Sur');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (4, 'Campeche');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (5, 'Coahuila');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (6, 'Colima');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (7, 'Chiapas');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (8, 'Chihuahua');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (9, 'Ciudad de México');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (10, 'Durango');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (11, 'Guanajuato');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (12, 'Guerrero');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (13, 'Hidalgo');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (14, 'Jalisco');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (15, 'México');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (16, 'Michoacán');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (17, 'Morelos');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (18, 'Nayarit');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (19, 'Nuevo León');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (20, 'Oaxaca');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (21, 'Puebla');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (22, 'Querétaro');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (23, 'Quintana Roo');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (24, 'San Luis Potosí');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (25, 'Sinaloa');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (26, 'Sonora');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (27, 'Tabasco');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (28, 'Tamaulipas');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (29, 'Tlaxcala');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (30, 'Veracruz');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (31, 'Yucatán');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (32, 'Zacatecas');
INSERT INTO CEntidad (cveEntidad, descripcion) VALUES (33, 'Nacido en el extranjero');

-- School levels; registro_niño and entrega_resultados fix the level to 12 (all grades). 2 and 3 use grades 1-3.
INSERT INTO CNivelEscolar (cveNivelEscolar, descripcion) VALUES (1, 'Primaria');
INSERT INTO CNivelEscolar (cveNivelEscolar, descripcion) VALUES (2, 'Secundaria');
INSERT INTO CNivelEscolar (cveNivelEscolar, descripcion) VALUES (3, 'Telesecundaria');
INSERT INTO CNivelEscolar (cveNivelEscolar, descripcion) VALUES (12, 'Educación básica');

INSERT INTO CGradoEscolar (cveGradoEscolar, descripcion) VALUES (1, 'Primero');
INSERT INTO CGradoEscolar (cveGradoEscolar, descripcion) VALUES (2, 'Segundo');
INSERT INTO CGradoEscolar (cveGradoEscolar, descripcion) VALUES (3, 'Tercero');
INSERT INTO CGradoEscolar (cveGradoEscolar, descripcion) VALUES (4, 'Cuarto');
INSERT INTO CGradoEscolar (cveGradoEscolar, descripcion) VALUES (5, 'Quinto');
INSERT INTO CGradoEscolar (cveGradoEscolar, descripcion) VALUES (6, 'Sexto');

INSERT INTO CGrupoEscolar (cveGrupo, descripcion) VALUES (1, 'A');
INSERT INTO CGrupoEscolar (cveGrupo, descripcion) VALUES (2, 'B');
INSERT INTO CGrupoEscolar (cveGrupo, descripcion) VALUES (3, 'C');
INSERT INTO CGrupoEscolar (cveGrupo, descripcion) VALUES (4, 'D');
INSERT INTO CGrupoEscolar (cveGrupo, descripcion) VALUES (5, 'E');
INSERT INTO CGrupoEscolar (cveGrupo, descripcion) VALUES (6, 'F');
INSERT INTO CGrupoEscolar (cveGrupo, descripcion) VALUES (7, 'G');
INSERT INTO CGrupoEscolar (cveGrupo, descripcion) VALUES (8, 'H');
INSERT INTO CGrupoEscolar (cveGrupo, descripcion) VALUES (9, 'I');
INSERT INTO CGrupoEscolar (cveGrupo, descripcion) VALUES (10, 'J');

INSERT INTO CParentesco (cveParentesco, descripcion) VALUES (1, 'Madre');
INSERT INTO CParentesco (cveParentesco, descripcion) VALUES (2, 'Padre');
INSERT INTO CParentesco (cveParentesco, descripcion) VALUES (3, 'Abuela(o)');
INSERT INTO CParentesco (cveParentesco, descripcion) VALUES (4, 'Tía(o)');
INSERT INTO CParentesco (cveParentesco, descripcion) VALUES (5, 'Hermana(o)');
INSERT INTO CParentesco (cveParentesco, descripcion) VALUES (6, 'Tutor(a) legal');
INSERT INTO CParentesco (cveParentesco, descripcion) VALUES (7, 'Otro');

INSERT INTO CPeriodoLactancia (cvePeriodo, descripcion) VALUES (1, 'No recibió leche materna');
INSERT INTO CPeriodoLactancia (cvePeriodo, descripcion) VALUES (2, 'Menos de 6 meses');
INSERT INTO CPeriodoLactancia (cvePeriodo, descripcion) VALUES (3, 'De 6 a 12 meses');
INSERT INTO CPeriodoLactancia (cvePeriodo, descripcion) VALUES (4, 'Más de 12 meses');
INSERT INTO CPeriodoLactancia (cvePeriodo, descripcion) VALUES (5, 'No sabe');

INSERT INTO COpcionesSiNoSeSabe (cveOpcion, descripcion) VALUES (1, 'Sí');
INSERT INTO COpcionesSiNoSeSabe (cveOpcion, descripcion) VALUES (0, 'No');
INSERT INTO COpcionesSiNoSeSabe (cveOpcion, descripcion) VALUES (2, 'No sabe');

-- Visual acuity per eye: 1-2 normal, 3-8 below normal.
INSERT INTO COpcionesOjo (cveAgudezaVisual, descripcion) VALUES (1, '20/20');
INSERT INTO COpcionesOjo (cveAgudezaVisual, descripcion) VALUES (2, '20/25');
INSERT INTO COpcionesOjo (cveAgudezaVisual, descripcion) VALUES (3, '20/30');
INSERT INTO COpcionesOjo (cveAgudezaVisual, descripcion) VALUES (4, '20/40');
INSERT INTO COpcionesOjo (cveAgudezaVisual, descripcion) VALUES (5, '20/50');
INSERT INTO COpcionesOjo (cveAgudezaVisual, descripcion) VALUES (6, '20/70');
INSERT INTO COpcionesOjo (cveAgudezaVisual, descripcion) VALUES (7, '20/100');
INSERT INTO COpcionesOjo (cveAgudezaVisual, descripcion) VALUES (8, '20/200');

INSERT INTO COpcionesNumeroVeces (cveOpcion, descripcion) VALUES (1, 'Nunca');
INSERT INTO COpcionesNumeroVeces (cveOpcion, descripcion) VALUES (2, '1 a 2 veces por semana');
INSERT INTO COpcionesNumeroVeces (cveOpcion, descripcion) VALUES (3, '3 a 4 veces por semana');
INSERT INTO COpcionesNumeroVeces (cveOpcion, descripcion) VALUES (4, '5 a 6 veces por semana');
INSERT INTO COpcionesNumeroVeces (cveOpcion, descripcion) VALUES (5, 'Diario');

INSERT INTO COpcionesNumeroHrs (cveOpcion, descripcion) VALUES (1, 'Ninguna');
INSERT INTO COpcionesNumeroHrs (cveOpcion, descripcion) VALUES (2, 'Menos de 1 hora');
INSERT INTO COpcionesNumeroHrs (cveOpcion, descripcion) VALUES (3, '1 a 2 horas');
INSERT INTO COpcionesNumeroHrs (cveOpcion, descripcion) VALUES (4, 'Más de 2 horas');

INSERT INTO COpcionesNumeroVasos (cveOpcion, descripcion) VALUES (1, 'Ninguno');
INSERT INTO COpcionesNumeroVasos (cveOpcion, descripcion) VALUES (2, '1 a 2 vasos');
INSERT INTO COpcionesNumeroVasos (cveOpcion, descripcion) VALUES (3, '3 a 4 vasos');
INSERT INTO COpcionesNumeroVasos (cveOpcion, descripcion) VALUES (4, '5 o más vasos');

-- 1 = every appointment (REPORTE_RESULTADOS_UM), 2 = last appointment (REPORTE_RESULTADOS_UM_ULTIMA_CITA).
INSERT INTO CTipoConsulta (cveTipo, descripcion) VALUES (1, 'Todas las citas');
INSERT INTO CTipoConsulta (cveTipo, descripcion) VALUES (2, 'Última cita');

-- Texts must be exactly Si/No (entrega_resultados.obtenerValorAsistencia).
INSERT INTO CAsistencia (cveAsistencia, descripcion) VALUES (1, 'Si');
INSERT INTO CAsistencia (cveAsistencia, descripcion) VALUES (0, 'No');

-- Keys and texts must match entrega_resultados(_um).instituciones.
INSERT INTO CInstitucion (cveInstitucion, descripcion) VALUES (1, 'NINGUNA');
INSERT INTO CInstitucion (cveInstitucion, descripcion) VALUES (2, 'IMSS');
INSERT INTO CInstitucion (cveInstitucion, descripcion) VALUES (3, 'ISSSTE');
INSERT INTO CInstitucion (cveInstitucion, descripcion) VALUES (4, 'PEMEX');
INSERT INTO CInstitucion (cveInstitucion, descripcion) VALUES (5, 'SEDENA');
INSERT INTO CInstitucion (cveInstitucion, descripcion) VALUES (6, 'SEMAR');
INSERT INTO CInstitucion (cveInstitucion, descripcion) VALUES (7, 'SEGURO POPULAR');
INSERT INTO CInstitucion (cveInstitucion, descripcion) VALUES (8, 'OTRA');
INSERT INTO CInstitucion (cveInstitucion, descripcion) VALUES (10, 'IMSS OPORTUNIDADES');
INSERT INTO CInstitucion (cveInstitucion, descripcion) VALUES (88, 'NO ESPECIFICADO');
INSERT INTO CInstitucion (cveInstitucion, descripcion) VALUES (99, 'SE IGNORA');

INSERT INTO CRol (cveRol, descripcion) VALUES (1, 'Responsable jurisdiccional');
INSERT INTO CRol (cveRol, descripcion) VALUES (2, 'Coordinador de Brigada');
INSERT INTO CRol (cveRol, descripcion) VALUES (5, 'Capturista');
INSERT INTO CRol (cveRol, descripcion) VALUES (6, 'Brigadista otro');

INSERT INTO CMotivoBaja (cveMotivoBaja, descripcion) VALUES (1, 'Renuncia');
INSERT INTO CMotivoBaja (cveMotivoBaja, descripcion) VALUES (2, 'Cambio de adscripción');
INSERT INTO CMotivoBaja (cveMotivoBaja, descripcion) VALUES (3, 'Término de servicio social');
INSERT INTO CMotivoBaja (cveMotivoBaja, descripcion) VALUES (4, 'Incapacidad');
INSERT INTO CMotivoBaja (cveMotivoBaja, descripcion) VALUES (5, 'Cambio de rol');
INSERT INTO CMotivoBaja (cveMotivoBaja, descripcion) VALUES (6, 'Otro');

INSERT INTO CProfesion (cveProfesion, descripcion) VALUES (1, 'Médico(a)');
INSERT INTO CProfesion (cveProfesion, descripcion) VALUES (2, 'Enfermero(a)');
INSERT INTO CProfesion (cveProfesion, descripcion) VALUES (3, 'Nutriólogo(a)');
INSERT INTO CProfesion (cveProfesion, descripcion) VALUES (4, 'Psicólogo(a)');
INSERT INTO CProfesion (cveProfesion, descripcion) VALUES (5, 'Trabajador(a) social');
INSERT INTO CProfesion (cveProfesion, descripcion) VALUES (6, 'Promotor(a) de salud');
INSERT INTO CProfesion (cveProfesion, descripcion) VALUES (7, 'Odontólogo(a)');
INSERT INTO CProfesion (cveProfesion, descripcion) VALUES (8, 'Estudiante');
INSERT INTO CProfesion (cveProfesion, descripcion) VALUES (9, 'Docente');
INSERT INTO CProfesion (cveProfesion, descripcion) VALUES (10, 'Otra');

-- Where the database lives; the program only UPDATEs this row (servidor 0 = local).
INSERT INTO CBaseDatos (acceso, servidor) VALUES ('C:\DORTANOR_ESCOLAR\dortanor_escolar.mdb', 0);

-- Recommendations for boys (cveSexo 0): every key combination the report can ask for.
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, -1, -1, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, -1, 0, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, -1, 1, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, -1, 2, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, 0, -1, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, 0, 0, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, 0, 1, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, 0, 2, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, 1, -1, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, 1, 0, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, 1, 1, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, 1, 2, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, -1, -1, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, -1, 0, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, -1, 1, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, -1, 2, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, 0, -1, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, 0, 0, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, 0, 1, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, 0, 2, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, 1, -1, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, 1, 0, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, 1, 1, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, 1, 2, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, -1, -1, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, -1, 0, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, -1, 1, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, -1, 2, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, 0, -1, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, 0, 0, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, 0, 1, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, 0, 2, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, 1, -1, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, 1, 0, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, 1, 1, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, 1, 2, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, -1, -1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, -1, 0, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, -1, 1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, -1, 2, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, 0, -1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, 0, 0, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, 0, 1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, 0, 2, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, 1, -1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, 1, 0, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, 1, 1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, 1, 2, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, -1, -1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, -1, 0, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, -1, 1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, -1, 2, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, 0, -1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, 0, 0, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, 0, 1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, 0, 2, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, 1, -1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, 1, 0, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, 1, 1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, 1, 2, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, -1, -1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, -1, 0, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, -1, 1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, -1, 2, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, 0, -1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, 0, 0, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, 0, 1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, 0, 2, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, 1, -1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, 1, 0, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, 1, 1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, 1, 2, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, -1, -1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, -1, 0, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, -1, 1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, -1, 2, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, 0, -1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, 0, 0, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, 0, 1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, 0, 2, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, 1, -1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, 1, 0, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, 1, 1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, 1, 2, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, -1, -1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, -1, 0, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, -1, 1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, -1, 2, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, 0, -1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, 0, 0, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, 0, 1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, 0, 2, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, 1, -1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, 1, 0, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, 1, 1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, 1, 2, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, -1, -1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, -1, 0, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, -1, 1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, -1, 2, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, 0, -1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, 0, 0, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, 0, 1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, 0, 2, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, 1, -1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, 1, 0, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, 1, 1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, 1, 2, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, -1, -1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, -1, 0, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, -1, 1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, -1, 2, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, 0, -1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, 0, 0, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, 0, 1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, 0, 2, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, 1, -1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, 1, 0, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, 1, 1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, 1, 2, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, -1, -1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, -1, 0, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, -1, 1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, -1, 2, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, 0, -1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, 0, 0, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, 0, 1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, 0, 2, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, 1, -1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, 1, 0, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, 1, 1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, 1, 2, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, -1, -1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, -1, 0, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, -1, 1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, -1, 2, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, 0, -1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, 0, 0, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, 0, 1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, 0, 2, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, 1, -1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, 1, 0, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, 1, 1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, 1, 2, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, -1, -1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, -1, 0, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, -1, 1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, -1, 2, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, 0, -1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, 0, 0, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, 0, 1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, 0, 2, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, 1, -1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, 1, 0, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, 1, 1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, 1, 2, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, -1, -1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, -1, 0, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, -1, 1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, -1, 2, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, 0, -1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, 0, 0, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, 0, 1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, 0, 2, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, 1, -1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, 1, 0, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, 1, 1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, 1, 2, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, -1, -1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, -1, 0, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, -1, 1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, -1, 2, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, 0, -1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, 0, 0, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, 0, 1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, 0, 2, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, 1, -1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, 1, 0, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, 1, 1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, 1, 2, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, -1, -1, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, -1, 0, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, -1, 1, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, -1, 2, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, 0, -1, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, 0, 0, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, 0, 1, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, 0, 2, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, 1, -1, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, 1, 0, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, 1, 1, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, 1, 2, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, -1, -1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, -1, 0, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, -1, 1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, -1, 2, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, 0, -1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, 0, 0, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, 0, 1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, 0, 2, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, 1, -1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, 1, 0, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, 1, 1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, 1, 2, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, -1, -1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, -1, 0, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, -1, 1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, -1, 2, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, 0, -1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, 0, 0, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, 0, 1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, 0, 2, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, 1, -1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, 1, 0, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, 1, 1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiño] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, 1, 2, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');

-- Recommendations for girls (cveSexo 1): every key combination the report can ask for.
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, -1, -1, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, -1, 0, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, -1, 1, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, -1, 2, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, 0, -1, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, 0, 0, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, 0, 1, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, 0, 2, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, 1, -1, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, 1, 0, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, 1, 1, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, -1, 1, 2, 'Sin valoración nutricional.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, -1, -1, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, -1, 0, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, -1, 1, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, -1, 2, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, 0, -1, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, 0, 0, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, 0, 1, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, 0, 2, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, 1, -1, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, 1, 0, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, 1, 1, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 0, 1, 2, 'Sin valoración nutricional.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, -1, -1, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, -1, 0, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, -1, 1, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, -1, 2, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, 0, -1, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, 0, 0, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, 0, 1, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, 0, 2, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, 1, -1, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, 1, 0, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, 1, 1, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (-1, 1, 1, 2, 'Sin valoración nutricional.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, -1, -1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, -1, 0, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, -1, 1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, -1, 2, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, 0, -1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, 0, 0, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, 0, 1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, 0, 2, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, 1, -1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, 1, 0, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, 1, 1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, -1, 1, 2, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, -1, -1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, -1, 0, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, -1, 1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, -1, 2, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, 0, -1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, 0, 0, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, 0, 1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, 0, 2, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, 1, -1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, 1, 0, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, 1, 1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 0, 1, 2, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, -1, -1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, -1, 0, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, -1, 1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, -1, 2, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, 0, -1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, 0, 0, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, 0, 1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, 0, 2, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, 1, -1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, 1, 0, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, 1, 1, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (1, 1, 1, 2, 'Bajo peso: acudir a su unidad de salud para valoración.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, -1, -1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, -1, 0, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, -1, 1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, -1, 2, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, 0, -1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, 0, 0, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, 0, 1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, 0, 2, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, 1, -1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, 1, 0, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, 1, 1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, -1, 1, 2, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, -1, -1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, -1, 0, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, -1, 1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, -1, 2, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, 0, -1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, 0, 0, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, 0, 1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, 0, 2, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, 1, -1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, 1, 0, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, 1, 1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 0, 1, 2, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, -1, -1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, -1, 0, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, -1, 1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, -1, 2, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, 0, -1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, 0, 0, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, 0, 1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, 0, 2, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, 1, -1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, 1, 0, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, 1, 1, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (2, 1, 1, 2, 'Peso adecuado: mantener alimentación correcta y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, -1, -1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, -1, 0, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, -1, 1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, -1, 2, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, 0, -1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, 0, 0, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, 0, 1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, 0, 2, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, 1, -1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, 1, 0, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, 1, 1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, -1, 1, 2, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, -1, -1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, -1, 0, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, -1, 1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, -1, 2, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, 0, -1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, 0, 0, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, 0, 1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, 0, 2, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, 1, -1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, 1, 0, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, 1, 1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 0, 1, 2, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, -1, -1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, -1, 0, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, -1, 1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, -1, 2, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, 0, -1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, 0, 0, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, 0, 1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, 0, 2, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, 1, -1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, 1, 0, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, 1, 1, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (3, 1, 1, 2, 'Peso adecuado con cintura grande: reducir azúcares y grasas, hacer actividad física diaria.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, -1, -1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, -1, 0, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, -1, 1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, -1, 2, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, 0, -1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, 0, 0, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, 0, 1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, 0, 2, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, 1, -1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, 1, 0, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, 1, 1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, -1, 1, 2, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, -1, -1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, -1, 0, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, -1, 1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, -1, 2, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, 0, -1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, 0, 0, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, 0, 1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, 0, 2, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, 1, -1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, 1, 0, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, 1, 1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 0, 1, 2, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, -1, -1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, -1, 0, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, -1, 1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, -1, 2, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, 0, -1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, 0, 0, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, 0, 1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, 0, 2, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, 1, -1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, 1, 0, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, 1, 1, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (4, 1, 1, 2, 'Sobrepeso: acudir a su unidad de salud; mejorar alimentación y actividad física.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, -1, -1, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, -1, 0, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, -1, 1, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, -1, 2, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, 0, -1, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, 0, 0, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, 0, 1, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, 0, 2, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, 1, -1, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, 1, 0, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, 1, 1, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, -1, 1, 2, 'Obesidad: acudir a su unidad de salud para atención.', 'Sin valoración de estatura.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, -1, -1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, -1, 0, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, -1, 1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, -1, 2, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, 0, -1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, 0, 0, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, 0, 1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, 0, 2, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, 1, -1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, 1, 0, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, 1, 1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 0, 1, 2, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura baja para la edad: acudir a su unidad de salud.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, -1, -1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, -1, 0, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, -1, 1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, -1, 2, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Sin valoración de agudeza visual.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, 0, -1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, 0, 0, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, 0, 1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, 0, 2, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Agudeza visual disminuida: acudir a revisión de la vista.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, 1, -1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin valoración auditiva.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, 1, 0, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Posible problema auditivo: acudir a su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, 1, 1, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Revisar la audición en su unidad de salud.');
INSERT INTO [CRecomendacionesNiña] (cveRiesgo, cveTallaEdad, cveRiesgoVisual, cveRiesgoAuditiva, recomendacionNutricional, recomendacionTalla, recomendacionVisual, recomendacionAuditiva) VALUES (5, 1, 1, 2, 'Obesidad: acudir a su unidad de salud para atención.', 'Estatura adecuada para la edad.', 'Agudeza visual normal.', 'Sin datos suficientes de audición: vigilar y consultar si hay molestias.');

-- Reference rows
CREATE TABLE R_IMC_EDAD_HOMBRE_5_19_AÑOS (años LONG, meses LONG, menos_3DE DOUBLE, menos_2DE DOUBLE, menos_1DE DOUBLE, mediana DOUBLE, unoDE DOUBLE, dosDE DOUBLE, tresDE DOUBLE);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 0, 12.12, 13.04, 14.08, 15.27, 16.64, 18.25, 20.13);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 1, 12.12, 13.03, 14.07, 15.26, 16.65, 18.26, 20.17);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 2, 12.12, 13.03, 14.07, 15.26, 16.65, 18.27, 20.20);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 3, 12.11, 13.02, 14.06, 15.26, 16.65, 18.29, 20.24);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 4, 12.11, 13.02, 14.06, 15.26, 16.66, 18.31, 20.28);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 5, 12.11, 13.02, 14.06, 15.26, 16.67, 18.33, 20.32);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 6, 12.12, 13.02, 14.06, 15.26, 16.68, 18.35, 20.36);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 7, 12.12, 13.02, 14.06, 15.27, 16.69, 18.37, 20.41);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 8, 12.12, 13.02, 14.06, 15.27, 16.70, 18.40, 20.46);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 9, 12.12, 13.03, 14.07, 15.28, 16.71, 18.43, 20.52);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 10, 12.13, 13.03, 14.07, 15.29, 16.73, 18.46, 20.57);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 11, 12.13, 13.04, 14.08, 15.30, 16.74, 18.49, 20.63);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 0, 12.14, 13.04, 14.08, 15.31, 16.76, 18.52, 20.69);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 1, 12.15, 13.05, 14.09, 15.32, 16.78, 18.55, 20.75);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 2, 12.16, 13.05, 14.10, 15.33, 16.80, 18.59, 20.82);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 3, 12.16, 13.06, 14.11, 15.34, 16.82, 18.63, 20.88);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 4, 12.17, 13.07, 14.12, 15.35, 16.84, 18.66, 20.95);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 5, 12.18, 13.08, 14.13, 15.37, 16.86, 18.70, 21.02);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 6, 12.19, 13.09, 14.14, 15.38, 16.89, 18.75, 21.10);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 7, 12.20, 13.10, 14.15, 15.40, 16.91, 18.79, 21.17);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 8, 12.21, 13.10, 14.16, 15.41, 16.94, 18.83, 21.25);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 9, 12.22, 13.12, 14.17, 15.43, 16.96, 18.88, 21.33);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 10, 12.23, 13.13, 14.18, 15.45, 16.99, 18.92, 21.41);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 11, 12.24, 13.14, 14.20, 15.46, 17.02, 18.97, 21.50);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 0, 12.25, 13.15, 14.21, 15.48, 17.05, 19.02, 21.58);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 1, 12.26, 13.16, 14.22, 15.50, 17.08, 19.07, 21.67);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 2, 12.27, 13.17, 14.24, 15.52, 17.11, 19.12, 21.76);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 3, 12.28, 13.18, 14.25, 15.54, 17.14, 19.17, 21.86);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 4, 12.30, 13.20, 14.27, 15.56, 17.17, 19.22, 21.95);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 5, 12.31, 13.21, 14.28, 15.58, 17.20, 19.27, 22.05);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 6, 12.32, 13.22, 14.30, 15.60, 17.23, 19.33, 22.15);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 7, 12.33, 13.23, 14.31, 15.62, 17.26, 19.38, 22.25);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 8, 12.34, 13.25, 14.33, 15.65, 17.30, 19.44, 22.35);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 9, 12.36, 13.26, 14.34, 15.67, 17.33, 19.50, 22.46);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 10, 12.37, 13.27, 14.36, 15.69, 17.37, 19.56, 22.56);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 11, 12.38, 13.29, 14.38, 15.71, 17.40, 19.61, 22.67);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 0, 12.39, 13.30, 14.39, 15.74, 17.44, 19.67, 22.78);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 1, 12.41, 13.32, 14.41, 15.76, 17.47, 19.74, 22.90);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 2, 12.42, 13.33, 14.43, 15.78, 17.51, 19.80, 23.02);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 3, 12.43, 13.35, 14.45, 15.81, 17.55, 19.86, 23.13);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 4, 12.45, 13.36, 14.47, 15.83, 17.59, 19.93, 23.25);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 5, 12.46, 13.38, 14.48, 15.86, 17.62, 19.99, 23.38);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 6, 12.47, 13.39, 14.50, 15.89, 17.66, 20.06, 23.50);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 7, 12.49, 13.41, 14.52, 15.91, 17.70, 20.12, 23.63);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 8, 12.50, 13.42, 14.54, 15.94, 17.74, 20.19, 23.75);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 9, 12.52, 13.44, 14.56, 15.97, 17.78, 20.26, 23.88);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 10, 12.53, 13.46, 14.58, 15.99, 17.82, 20.33, 24.02);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 11, 12.55, 13.47, 14.60, 16.02, 17.87, 20.40, 24.15);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 0, 12.56, 13.49, 14.62, 16.05, 17.91, 20.47, 24.29);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 1, 12.58, 13.51, 14.65, 16.08, 17.95, 20.54, 24.43);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 2, 12.59, 13.53, 14.67, 16.11, 18.00, 20.61, 24.57);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 3, 12.61, 13.54, 14.69, 16.14, 18.04, 20.69, 24.71);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 4, 12.63, 13.56, 14.71, 16.17, 18.09, 20.76, 24.85);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 5, 12.64, 13.58, 14.74, 16.20, 18.13, 20.84, 25.00);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 6, 12.66, 13.60, 14.76, 16.23, 18.18, 20.92, 25.15);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 7, 12.68, 13.62, 14.79, 16.27, 18.23, 20.99, 25.30);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 8, 12.70, 13.65, 14.81, 16.30, 18.28, 21.07, 25.45);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 9, 12.72, 13.67, 14.84, 16.34, 18.33, 21.15, 25.60);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 10, 12.74, 13.69, 14.87, 16.37, 18.38, 21.23, 25.76);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 11, 12.75, 13.71, 14.90, 16.41, 18.43, 21.32, 25.91);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 0, 12.78, 13.74, 14.92, 16.44, 18.48, 21.40, 26.07);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 1, 12.80, 13.76, 14.95, 16.48, 18.53, 21.48, 26.23);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 2, 12.82, 13.78, 14.98, 16.52, 18.59, 21.57, 26.39);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 3, 12.84, 13.81, 15.01, 16.56, 18.64, 21.65, 26.55);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 4, 12.86, 13.83, 15.04, 16.60, 18.70, 21.74, 26.71);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 5, 12.88, 13.86, 15.07, 16.64, 18.75, 21.83, 26.88);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 6, 12.91, 13.89, 15.11, 16.68, 18.81, 21.91, 27.04);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 7, 12.93, 13.91, 15.14, 16.72, 18.87, 22.00, 27.20);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 8, 12.95, 13.94, 15.17, 16.76, 18.92, 22.09, 27.37);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 9, 12.98, 13.97, 15.21, 16.81, 18.98, 22.18, 27.53);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 10, 13.00, 14.00, 15.24, 16.85, 19.04, 22.27, 27.70);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 11, 13.03, 14.03, 15.28, 16.89, 19.10, 22.36, 27.86);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 0, 13.05, 14.06, 15.31, 16.94, 19.16, 22.45, 28.03);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 1, 13.08, 14.09, 15.35, 16.98, 19.22, 22.54, 28.19);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 2, 13.10, 14.12, 15.38, 17.03, 19.29, 22.64, 28.36);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 3, 13.13, 14.15, 15.42, 17.08, 19.35, 22.73, 28.52);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 4, 13.16, 14.18, 15.46, 17.13, 19.41, 22.82, 28.68);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 5, 13.18, 14.21, 15.50, 17.17, 19.48, 22.92, 28.85);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 6, 13.21, 14.24, 15.54, 17.22, 19.54, 23.01, 29.01);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 7, 13.24, 14.28, 15.58, 17.27, 19.61, 23.10, 29.17);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 8, 13.27, 14.31, 15.62, 17.32, 19.67, 23.20, 29.33);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 9, 13.30, 14.35, 15.66, 17.38, 19.74, 23.29, 29.49);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 10, 13.33, 14.38, 15.70, 17.43, 19.81, 23.39, 29.64);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 11, 13.36, 14.42, 15.75, 17.48, 19.88, 23.48, 29.80);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 0, 13.39, 14.45, 15.79, 17.53, 19.95, 23.58, 29.96);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 1, 13.42, 14.49, 15.83, 17.59, 20.02, 23.68, 30.11);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 2, 13.45, 14.53, 15.88, 17.64, 20.09, 23.77, 30.26);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 3, 13.49, 14.57, 15.92, 17.70, 20.16, 23.87, 30.41);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 4, 13.52, 14.60, 15.97, 17.76, 20.23, 23.97, 30.56);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 5, 13.55, 14.64, 16.02, 17.81, 20.30, 24.07, 30.71);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 6, 13.59, 14.68, 16.06, 17.87, 20.38, 24.16, 30.85);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 7, 13.62, 14.72, 16.11, 17.93, 20.45, 24.26, 31.00);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 8, 13.66, 14.77, 16.16, 17.99, 20.52, 24.36, 31.14);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 9, 13.69, 14.81, 16.21, 18.05, 20.60, 24.46, 31.28);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 10, 13.73, 14.85, 16.26, 18.11, 20.68, 24.56, 31.42);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 11, 13.77, 14.89, 16.31, 18.17, 20.75, 24.66, 31.55);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 0, 13.80, 14.93, 16.36, 18.23, 20.83, 24.76, 31.69);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 1, 13.84, 14.98, 16.41, 18.30, 20.91, 24.86, 31.82);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 2, 13.88, 15.02, 16.47, 18.36, 20.98, 24.95, 31.95);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 3, 13.91, 15.07, 16.52, 18.42, 21.06, 25.05, 32.07);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 4, 13.95, 15.11, 16.57, 18.49, 21.14, 25.15, 32.20);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 5, 13.99, 15.16, 16.63, 18.55, 21.22, 25.25, 32.32);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 6, 14.03, 15.20, 16.68, 18.61, 21.30, 25.35, 32.44);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 7, 14.07, 15.25, 16.73, 18.68, 21.38, 25.44, 32.55);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 8, 14.11, 15.29, 16.79, 18.74, 21.46, 25.54, 32.66);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 9, 14.15, 15.34, 16.84, 18.81, 21.53, 25.64, 32.77);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 10, 14.18, 15.38, 16.90, 18.87, 21.61, 25.73, 32.88);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 11, 14.22, 15.43, 16.95, 18.94, 21.69, 25.83, 32.98);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 0, 14.26, 15.48, 17.00, 19.00, 21.77, 25.92, 33.08);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 1, 14.30, 15.52, 17.06, 19.07, 21.85, 26.01, 33.18);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 2, 14.34, 15.57, 17.11, 19.14, 21.93, 26.10, 33.28);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 3, 14.38, 15.61, 17.17, 19.20, 22.00, 26.19, 33.37);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 4, 14.41, 15.66, 17.22, 19.26, 22.08, 26.28, 33.46);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 5, 14.45, 15.70, 17.27, 19.33, 22.16, 26.37, 33.55);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 6, 14.49, 15.75, 17.33, 19.39, 22.23, 26.46, 33.63);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 7, 14.53, 15.79, 17.38, 19.46, 22.31, 26.55, 33.71);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 8, 14.56, 15.84, 17.44, 19.52, 22.39, 26.63, 33.79);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 9, 14.60, 15.88, 17.49, 19.59, 22.46, 26.72, 33.87);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 10, 14.64, 15.92, 17.54, 19.65, 22.54, 26.80, 33.94);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 11, 14.67, 15.97, 17.59, 19.71, 22.61, 26.89, 34.01);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 0, 14.71, 16.01, 17.65, 19.77, 22.68, 26.97, 34.08);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 1, 14.74, 16.05, 17.70, 19.84, 22.76, 27.05, 34.15);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 2, 14.78, 16.10, 17.75, 19.90, 22.83, 27.13, 34.21);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 3, 14.81, 16.14, 17.80, 19.96, 22.90, 27.21, 34.28);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 4, 14.85, 16.18, 17.85, 20.02, 22.97, 27.29, 34.34);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 5, 14.88, 16.22, 17.90, 20.08, 23.05, 27.36, 34.39);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 6, 14.92, 16.26, 17.95, 20.14, 23.12, 27.44, 34.45);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 7, 14.95, 16.31, 18.00, 20.20, 23.19, 27.52, 34.50);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 8, 14.98, 16.35, 18.05, 20.26, 23.26, 27.59, 34.56);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 9, 15.01, 16.39, 18.10, 20.32, 23.32, 27.66, 34.61);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 10, 15.05, 16.43, 18.15, 20.38, 23.39, 27.73, 34.66);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 11, 15.08, 16.47, 18.20, 20.44, 23.46, 27.81, 34.71);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 0, 15.11, 16.50, 18.25, 20.50, 23.53, 27.87, 34.75);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 1, 15.14, 16.54, 18.29, 20.55, 23.59, 27.94, 34.80);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 2, 15.17, 16.58, 18.34, 20.61, 23.66, 28.01, 34.84);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 3, 15.20, 16.62, 18.39, 20.66, 23.72, 28.08, 34.88);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 4, 15.23, 16.66, 18.43, 20.72, 23.78, 28.14, 34.92);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 5, 15.26, 16.69, 18.48, 20.77, 23.85, 28.21, 34.96);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 6, 15.28, 16.73, 18.52, 20.83, 23.91, 28.27, 35.00);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 7, 15.31, 16.76, 18.57, 20.88, 23.97, 28.33, 35.03);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 8, 15.34, 16.80, 18.61, 20.94, 24.03, 28.40, 35.07);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 9, 15.37, 16.83, 18.66, 20.99, 24.09, 28.46, 35.10);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 10, 15.39, 16.87, 18.70, 21.04, 24.15, 28.52, 35.13);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 11, 15.42, 16.90, 18.74, 21.09, 24.21, 28.57, 35.16);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 0, 15.44, 16.93, 18.78, 21.14, 24.27, 28.63, 35.19);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 1, 15.47, 16.96, 18.82, 21.19, 24.33, 28.69, 35.22);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 2, 15.49, 17.00, 18.86, 21.24, 24.38, 28.74, 35.24);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 3, 15.51, 17.03, 18.90, 21.29, 24.44, 28.80, 35.26);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 4, 15.53, 17.06, 18.94, 21.34, 24.49, 28.85, 35.29);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 5, 15.56, 17.09, 18.98, 21.39, 24.55, 28.90, 35.31);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 6, 15.58, 17.12, 19.02, 21.44, 24.60, 28.95, 35.33);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 7, 15.60, 17.15, 19.06, 21.48, 24.66, 29.00, 35.35);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 8, 15.62, 17.18, 19.10, 21.53, 24.71, 29.05, 35.37);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 9, 15.64, 17.20, 19.13, 21.57, 24.76, 29.10, 35.39);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 10, 15.66, 17.23, 19.17, 21.62, 24.81, 29.15, 35.40);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 11, 15.67, 17.26, 19.21, 21.66, 24.86, 29.20, 35.42);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 0, 15.69, 17.28, 19.24, 21.71, 24.91, 29.24, 35.43);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 1, 15.71, 17.31, 19.28, 21.75, 24.96, 29.29, 35.44);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 2, 15.73, 17.33, 19.31, 21.79, 25.01, 29.33, 35.46);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 3, 15.74, 17.36, 19.34, 21.84, 25.05, 29.37, 35.47);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 4, 15.76, 17.38, 19.38, 21.88, 25.10, 29.41, 35.48);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 5, 15.77, 17.41, 19.41, 21.92, 25.15, 29.46, 35.48);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 6, 15.78, 17.43, 19.44, 21.96, 25.19, 29.50, 35.49);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 7, 15.80, 17.45, 19.47, 22.00, 25.24, 29.53, 35.50);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 8, 15.81, 17.47, 19.50, 22.04, 25.28, 29.57, 35.50);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 9, 15.82, 17.49, 19.53, 22.08, 25.32, 29.61, 35.51);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 10, 15.83, 17.51, 19.56, 22.11, 25.37, 29.65, 35.51);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 11, 15.84, 17.53, 19.59, 22.15, 25.41, 29.68, 35.51);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (19, 0, 15.86, 17.55, 19.62, 22.19, 25.45, 29.72, 35.52);
INSERT INTO R_IMC_EDAD_HOMBRE_5_19_AÑOS VALUES (19, 1, 15.86, 17.55, 19.62, 22.19, 25.45, 29.72, 35.52);
CREATE TABLE R_IMC_EDAD_MUJER_5_19_AÑOS (años LONG, meses LONG, menos_3DE DOUBLE, menos_2DE DOUBLE, menos_1DE DOUBLE, mediana DOUBLE, unoDE DOUBLE, dosDE DOUBLE, tresDE DOUBLE);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (5, 0, 11.78, 12.76, 13.90, 15.25, 16.86, 18.83, 21.28);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (5, 1, 11.77, 12.75, 13.89, 15.24, 16.87, 18.86, 21.34);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (5, 2, 11.76, 12.74, 13.89, 15.24, 16.88, 18.89, 21.40);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (5, 3, 11.76, 12.73, 13.88, 15.24, 16.89, 18.92, 21.47);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (5, 4, 11.75, 12.73, 13.88, 15.24, 16.90, 18.95, 21.53);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (5, 5, 11.75, 12.72, 13.87, 15.24, 16.91, 18.98, 21.60);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (5, 6, 11.74, 12.72, 13.87, 15.25, 16.92, 19.01, 21.67);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (5, 7, 11.74, 12.71, 13.87, 15.25, 16.94, 19.04, 21.75);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (5, 8, 11.73, 12.71, 13.86, 15.25, 16.95, 19.08, 21.82);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (5, 9, 11.73, 12.71, 13.86, 15.26, 16.96, 19.11, 21.89);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (5, 10, 11.73, 12.70, 13.86, 15.26, 16.98, 19.15, 21.97);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (5, 11, 11.73, 12.70, 13.86, 15.26, 16.99, 19.19, 22.05);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (6, 0, 11.72, 12.70, 13.86, 15.27, 17.01, 19.22, 22.13);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (6, 1, 11.72, 12.70, 13.86, 15.28, 17.03, 19.26, 22.22);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (6, 2, 11.72, 12.70, 13.86, 15.28, 17.05, 19.30, 22.30);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (6, 3, 11.72, 12.70, 13.87, 15.29, 17.07, 19.35, 22.39);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (6, 4, 11.72, 12.70, 13.87, 15.30, 17.09, 19.39, 22.48);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (6, 5, 11.72, 12.70, 13.87, 15.31, 17.11, 19.44, 22.57);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (6, 6, 11.72, 12.70, 13.88, 15.32, 17.13, 19.48, 22.67);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (6, 7, 11.73, 12.71, 13.88, 15.33, 17.15, 19.53, 22.77);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (6, 8, 11.73, 12.71, 13.89, 15.34, 17.18, 19.58, 22.86);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (6, 9, 11.73, 12.72, 13.90, 15.36, 17.20, 19.63, 22.97);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (6, 10, 11.74, 12.72, 13.91, 15.37, 17.23, 19.68, 23.07);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (6, 11, 11.74, 12.73, 13.92, 15.39, 17.26, 19.73, 23.18);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (7, 0, 11.75, 12.73, 13.93, 15.40, 17.29, 19.79, 23.29);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (7, 1, 11.76, 12.74, 13.94, 15.42, 17.32, 19.85, 23.40);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (7, 2, 11.77, 12.75, 13.95, 15.44, 17.35, 19.90, 23.51);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (7, 3, 11.77, 12.76, 13.96, 15.46, 17.38, 19.96, 23.63);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (7, 4, 11.78, 12.77, 13.98, 15.48, 17.42, 20.02, 23.75);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (7, 5, 11.79, 12.78, 13.99, 15.50, 17.45, 20.09, 23.87);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (7, 6, 11.80, 12.80, 14.01, 15.52, 17.49, 20.15, 23.99);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (7, 7, 11.81, 12.81, 14.02, 15.55, 17.53, 20.21, 24.12);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (7, 8, 11.83, 12.82, 14.04, 15.57, 17.56, 20.28, 24.25);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (7, 9, 11.84, 12.84, 14.06, 15.60, 17.60, 20.35, 24.38);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (7, 10, 11.85, 12.85, 14.08, 15.62, 17.64, 20.42, 24.51);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (7, 11, 11.86, 12.87, 14.10, 15.65, 17.69, 20.49, 24.64);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (8, 0, 11.88, 12.88, 14.12, 15.68, 17.73, 20.56, 24.78);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (8, 1, 11.89, 12.90, 14.14, 15.71, 17.77, 20.63, 24.92);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (8, 2, 11.91, 12.92, 14.16, 15.74, 17.82, 20.71, 25.06);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (8, 3, 11.93, 12.94, 14.19, 15.77, 17.87, 20.78, 25.20);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (8, 4, 11.94, 12.96, 14.21, 15.81, 17.91, 20.86, 25.35);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (8, 5, 11.96, 12.98, 14.24, 15.84, 17.96, 20.94, 25.49);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (8, 6, 11.98, 13.00, 14.26, 15.87, 18.01, 21.02, 25.64);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (8, 7, 12.00, 13.02, 14.29, 15.91, 18.06, 21.10, 25.79);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (8, 8, 12.02, 13.05, 14.32, 15.95, 18.11, 21.18, 25.93);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (8, 9, 12.04, 13.07, 14.35, 15.98, 18.17, 21.26, 26.09);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (8, 10, 12.06, 13.09, 14.38, 16.02, 18.22, 21.35, 26.24);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (8, 11, 12.08, 13.12, 14.40, 16.06, 18.27, 21.43, 26.39);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (9, 0, 12.10, 13.14, 14.43, 16.10, 18.33, 21.51, 26.54);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (9, 1, 12.12, 13.16, 14.46, 16.14, 18.38, 21.60, 26.69);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (9, 2, 12.14, 13.19, 14.50, 16.18, 18.44, 21.68, 26.85);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (9, 3, 12.16, 13.22, 14.53, 16.22, 18.49, 21.77, 27.00);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (9, 4, 12.19, 13.24, 14.56, 16.26, 18.55, 21.86, 27.15);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (9, 5, 12.21, 13.27, 14.59, 16.30, 18.61, 21.94, 27.31);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (9, 6, 12.23, 13.30, 14.63, 16.34, 18.67, 22.03, 27.46);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (9, 7, 12.25, 13.32, 14.66, 16.39, 18.73, 22.12, 27.61);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (9, 8, 12.28, 13.35, 14.69, 16.43, 18.79, 22.21, 27.76);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (9, 9, 12.30, 13.38, 14.73, 16.47, 18.85, 22.30, 27.92);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (9, 10, 12.33, 13.41, 14.76, 16.52, 18.91, 22.39, 28.07);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (9, 11, 12.35, 13.44, 14.80, 16.57, 18.97, 22.48, 28.23);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (10, 0, 12.38, 13.47, 14.84, 16.61, 19.03, 22.57, 28.38);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (10, 1, 12.40, 13.50, 14.88, 16.66, 19.10, 22.66, 28.53);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (10, 2, 12.43, 13.53, 14.91, 16.71, 19.16, 22.76, 28.68);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (10, 3, 12.46, 13.56, 14.95, 16.76, 19.23, 22.85, 28.83);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (10, 4, 12.49, 13.60, 14.99, 16.81, 19.29, 22.94, 28.99);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (10, 5, 12.51, 13.63, 15.03, 16.86, 19.36, 23.04, 29.14);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (10, 6, 12.54, 13.67, 15.08, 16.91, 19.43, 23.13, 29.29);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (10, 7, 12.57, 13.70, 15.12, 16.97, 19.50, 23.23, 29.44);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (10, 8, 12.60, 13.74, 15.16, 17.02, 19.57, 23.33, 29.59);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (10, 9, 12.63, 13.77, 15.21, 17.08, 19.64, 23.43, 29.74);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (10, 10, 12.66, 13.81, 15.25, 17.13, 19.71, 23.52, 29.89);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (10, 11, 12.70, 13.85, 15.30, 17.19, 19.78, 23.62, 30.04);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (11, 0, 12.73, 13.89, 15.34, 17.25, 19.86, 23.72, 30.19);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (11, 1, 12.76, 13.92, 15.39, 17.30, 19.93, 23.83, 30.34);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (11, 2, 12.79, 13.96, 15.44, 17.36, 20.01, 23.93, 30.48);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (11, 3, 12.83, 14.00, 15.49, 17.42, 20.09, 24.03, 30.63);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (11, 4, 12.86, 14.05, 15.54, 17.48, 20.16, 24.13, 30.78);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (11, 5, 12.90, 14.09, 15.59, 17.55, 20.24, 24.23, 30.92);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (11, 6, 12.93, 14.13, 15.64, 17.61, 20.32, 24.34, 31.06);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (11, 7, 12.97, 14.17, 15.69, 17.67, 20.40, 24.44, 31.21);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (11, 8, 13.00, 14.21, 15.74, 17.74, 20.48, 24.55, 31.35);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (11, 9, 13.04, 14.26, 15.79, 17.80, 20.56, 24.65, 31.49);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (11, 10, 13.08, 14.30, 15.85, 17.87, 20.64, 24.76, 31.63);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (11, 11, 13.11, 14.35, 15.90, 17.93, 20.72, 24.86, 31.77);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (12, 0, 13.15, 14.39, 15.95, 18.00, 20.81, 24.97, 31.91);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (12, 1, 13.19, 14.44, 16.01, 18.06, 20.89, 25.07, 32.05);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (12, 2, 13.23, 14.48, 16.06, 18.13, 20.97, 25.18, 32.18);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (12, 3, 13.26, 14.53, 16.12, 18.20, 21.06, 25.28, 32.32);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (12, 4, 13.30, 14.57, 16.17, 18.26, 21.14, 25.39, 32.45);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (12, 5, 13.34, 14.62, 16.23, 18.33, 21.22, 25.49, 32.58);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (12, 6, 13.38, 14.66, 16.28, 18.40, 21.31, 25.60, 32.71);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (12, 7, 13.42, 14.71, 16.34, 18.47, 21.39, 25.70, 32.83);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (12, 8, 13.46, 14.75, 16.39, 18.53, 21.47, 25.80, 32.96);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (12, 9, 13.49, 14.80, 16.45, 18.60, 21.55, 25.90, 33.08);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (12, 10, 13.53, 14.85, 16.50, 18.67, 21.64, 26.01, 33.20);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (12, 11, 13.57, 14.89, 16.56, 18.73, 21.72, 26.11, 33.32);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (13, 0, 13.61, 14.94, 16.61, 18.80, 21.80, 26.21, 33.44);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (13, 1, 13.64, 14.98, 16.67, 18.87, 21.88, 26.31, 33.55);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (13, 2, 13.68, 15.03, 16.72, 18.93, 21.96, 26.40, 33.67);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (13, 3, 13.72, 15.07, 16.77, 19.00, 22.04, 26.50, 33.77);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (13, 4, 13.75, 15.11, 16.83, 19.06, 22.12, 26.60, 33.88);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (13, 5, 13.79, 15.16, 16.88, 19.13, 22.20, 26.69, 33.99);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (13, 6, 13.82, 15.20, 16.93, 19.19, 22.28, 26.79, 34.09);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (13, 7, 13.86, 15.24, 16.99, 19.26, 22.36, 26.88, 34.19);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (13, 8, 13.89, 15.28, 17.04, 19.32, 22.43, 26.97, 34.29);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (13, 9, 13.93, 15.33, 17.09, 19.38, 22.51, 27.06, 34.39);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (13, 10, 13.96, 15.37, 17.14, 19.44, 22.58, 27.15, 34.48);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (13, 11, 13.99, 15.41, 17.19, 19.50, 22.66, 27.24, 34.57);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (14, 0, 14.03, 15.45, 17.24, 19.56, 22.73, 27.32, 34.66);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (14, 1, 14.06, 15.49, 17.29, 19.62, 22.80, 27.41, 34.75);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (14, 2, 14.09, 15.53, 17.33, 19.68, 22.87, 27.49, 34.83);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (14, 3, 14.12, 15.56, 17.38, 19.74, 22.94, 27.57, 34.91);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (14, 4, 14.15, 15.60, 17.43, 19.80, 23.01, 27.65, 34.99);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (14, 5, 14.18, 15.64, 17.47, 19.85, 23.08, 27.73, 35.07);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (14, 6, 14.21, 15.67, 17.52, 19.91, 23.15, 27.80, 35.14);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (14, 7, 14.23, 15.71, 17.56, 19.96, 23.21, 27.88, 35.22);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (14, 8, 14.26, 15.74, 17.60, 20.01, 23.27, 27.95, 35.29);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (14, 9, 14.29, 15.78, 17.64, 20.06, 23.34, 28.02, 35.35);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (14, 10, 14.31, 15.81, 17.69, 20.12, 23.40, 28.09, 35.42);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (14, 11, 14.34, 15.84, 17.73, 20.16, 23.46, 28.16, 35.48);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (15, 0, 14.36, 15.87, 17.76, 20.21, 23.51, 28.22, 35.54);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (15, 1, 14.39, 15.90, 17.80, 20.26, 23.57, 28.29, 35.60);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (15, 2, 14.41, 15.93, 17.84, 20.31, 23.63, 28.35, 35.65);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (15, 3, 14.43, 15.96, 17.87, 20.35, 23.68, 28.41, 35.70);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (15, 4, 14.45, 15.99, 17.91, 20.39, 23.73, 28.47, 35.75);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (15, 5, 14.47, 16.01, 17.94, 20.44, 23.78, 28.53, 35.80);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (15, 6, 14.49, 16.04, 17.98, 20.48, 23.83, 28.58, 35.84);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (15, 7, 14.51, 16.06, 18.01, 20.52, 23.88, 28.63, 35.89);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (15, 8, 14.52, 16.09, 18.04, 20.56, 23.93, 28.68, 35.93);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (15, 9, 14.54, 16.11, 18.07, 20.59, 23.97, 28.73, 35.96);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (15, 10, 14.56, 16.13, 18.10, 20.63, 24.02, 28.78, 36.00);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (15, 11, 14.57, 16.15, 18.13, 20.67, 24.06, 28.83, 36.03);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (16, 0, 14.59, 16.17, 18.15, 20.70, 24.10, 28.87, 36.07);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (16, 1, 14.60, 16.19, 18.18, 20.73, 24.14, 28.92, 36.09);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (16, 2, 14.61, 16.21, 18.20, 20.77, 24.18, 28.96, 36.12);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (16, 3, 14.62, 16.23, 18.23, 20.80, 24.22, 29.00, 36.15);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (16, 4, 14.64, 16.24, 18.25, 20.83, 24.25, 29.03, 36.17);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (16, 5, 14.65, 16.26, 18.28, 20.86, 24.29, 29.07, 36.19);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (16, 6, 14.66, 16.28, 18.30, 20.89, 24.32, 29.11, 36.21);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (16, 7, 14.67, 16.29, 18.32, 20.91, 24.36, 29.14, 36.23);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (16, 8, 14.67, 16.31, 18.34, 20.94, 24.39, 29.17, 36.24);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (16, 9, 14.68, 16.32, 18.36, 20.97, 24.42, 29.20, 36.25);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (16, 10, 14.69, 16.33, 18.38, 20.99, 24.45, 29.23, 36.26);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (16, 11, 14.70, 16.34, 18.39, 21.01, 24.48, 29.26, 36.27);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (17, 0, 14.70, 16.35, 18.41, 21.04, 24.50, 29.28, 36.28);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (17, 1, 14.71, 16.36, 18.43, 21.06, 24.53, 29.31, 36.29);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (17, 2, 14.71, 16.37, 18.44, 21.08, 24.56, 29.33, 36.29);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (17, 3, 14.72, 16.38, 18.46, 21.10, 24.58, 29.35, 36.30);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (17, 4, 14.72, 16.39, 18.47, 21.12, 24.60, 29.38, 36.30);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (17, 5, 14.72, 16.40, 18.49, 21.14, 24.63, 29.40, 36.30);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (17, 6, 14.73, 16.41, 18.50, 21.16, 24.65, 29.42, 36.30);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (17, 7, 14.73, 16.42, 18.51, 21.18, 24.67, 29.44, 36.30);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (17, 8, 14.73, 16.42, 18.52, 21.19, 24.69, 29.45, 36.30);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (17, 9, 14.73, 16.43, 18.54, 21.21, 24.71, 29.47, 36.29);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (17, 10, 14.73, 16.44, 18.55, 21.23, 24.73, 29.49, 36.29);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (17, 11, 14.73, 16.44, 18.56, 21.24, 24.75, 29.50, 36.28);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (18, 0, 14.73, 16.45, 18.57, 21.26, 24.77, 29.52, 36.28);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (18, 1, 14.73, 16.45, 18.58, 21.28, 24.79, 29.54, 36.27);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (18, 2, 14.73, 16.46, 18.59, 21.29, 24.81, 29.55, 36.27);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (18, 3, 14.73, 16.46, 18.60, 21.31, 24.82, 29.56, 36.26);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (18, 4, 14.73, 16.47, 18.61, 21.32, 24.84, 29.58, 36.25);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (18, 5, 14.73, 16.47, 18.62, 21.33, 24.86, 29.59, 36.24);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (18, 6, 14.73, 16.48, 18.63, 21.35, 24.87, 29.60, 36.24);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (18, 7, 14.73, 16.48, 18.64, 21.36, 24.89, 29.61, 36.23);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (18, 8, 14.73, 16.48, 18.65, 21.38, 24.90, 29.63, 36.22);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (18, 9, 14.73, 16.49, 18.66, 21.39, 24.92, 29.64, 36.21);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (18, 10, 14.73, 16.49, 18.66, 21.40, 24.94, 29.65, 36.20);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (18, 11, 14.73, 16.49, 18.67, 21.41, 24.95, 29.66, 36.19);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (19, 0, 14.72, 16.50, 18.68, 21.43, 24.97, 29.67, 36.18);
INSERT INTO R_IMC_EDAD_MUJER_5_19_AÑOS VALUES (19, 1, 14.72, 16.50, 18.68, 21.43, 24.97, 29.67, 36.18);
CREATE TABLE R_TALLA_EDAD_HOMBRE_5_19_AÑOS (años LONG, meses LONG, menos_3DE DOUBLE, menos_2DE DOUBLE, menos_1DE DOUBLE, mediana DOUBLE, unoDE DOUBLE, dosDE DOUBLE, tresDE DOUBLE);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 0, 96.05, 100.61, 105.17, 109.73, 114.29, 118.85, 123.41);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 1, 96.49, 101.08, 105.67, 110.26, 114.86, 119.45, 124.04);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 2, 96.93, 101.56, 106.18, 110.80, 115.42, 120.05, 124.67);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 3, 97.37, 102.03, 106.68, 111.33, 115.99, 120.64, 125.30);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 4, 97.81, 102.50, 107.18, 111.86, 116.55, 121.23, 125.91);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 5, 98.25, 102.96, 107.67, 112.39, 117.10, 121.82, 126.53);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 6, 98.67, 103.42, 108.17, 112.91, 117.66, 122.40, 127.15);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 7, 99.10, 103.88, 108.65, 113.43, 118.20, 122.98, 127.76);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 8, 99.52, 104.33, 109.13, 113.94, 118.75, 123.55, 128.36);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 9, 99.94, 104.78, 109.61, 114.45, 119.29, 124.12, 128.96);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 10, 100.35, 105.22, 110.09, 114.95, 119.82, 124.69, 129.56);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (5, 11, 100.77, 105.66, 110.56, 115.45, 120.35, 125.25, 130.14);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 0, 101.17, 106.10, 111.02, 115.95, 120.88, 125.80, 130.73);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 1, 101.57, 106.53, 111.49, 116.44, 121.40, 126.36, 131.31);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 2, 101.97, 106.96, 111.95, 116.93, 121.92, 126.90, 131.89);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 3, 102.37, 107.39, 112.40, 117.42, 122.44, 127.45, 132.47);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 4, 102.77, 107.81, 112.86, 117.90, 122.95, 128.00, 133.04);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 5, 103.16, 108.24, 113.31, 118.39, 123.46, 128.54, 133.61);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 6, 103.55, 108.66, 113.76, 118.87, 123.98, 129.08, 134.19);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 7, 103.94, 109.08, 114.22, 119.35, 124.49, 129.62, 134.76);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 8, 104.33, 109.50, 114.66, 119.83, 125.00, 130.16, 135.33);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 9, 104.72, 109.92, 115.11, 120.31, 125.50, 130.70, 135.89);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 10, 105.11, 110.33, 115.56, 120.79, 126.01, 131.24, 136.46);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (6, 11, 105.49, 110.75, 116.00, 121.26, 126.52, 131.77, 137.03);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 0, 105.88, 111.16, 116.45, 121.73, 127.02, 132.31, 137.59);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 1, 106.26, 111.57, 116.89, 122.21, 127.52, 132.84, 138.15);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 2, 106.64, 111.98, 117.33, 122.67, 128.02, 133.37, 138.71);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 3, 107.01, 112.39, 117.77, 123.14, 128.52, 133.90, 139.27);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 4, 107.39, 112.80, 118.20, 123.61, 129.02, 134.42, 139.83);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 5, 107.76, 113.20, 118.64, 124.07, 129.51, 134.95, 140.38);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 6, 108.13, 113.60, 119.07, 124.54, 130.00, 135.47, 140.94);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 7, 108.50, 114.00, 119.50, 125.00, 130.49, 135.99, 141.49);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 8, 108.87, 114.40, 119.93, 125.45, 130.98, 136.51, 142.04);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 9, 109.24, 114.80, 120.35, 125.91, 131.47, 137.03, 142.58);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 10, 109.60, 115.19, 120.78, 126.36, 131.95, 137.54, 143.13);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (7, 11, 109.96, 115.58, 121.20, 126.82, 132.43, 138.05, 143.67);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 0, 110.32, 115.97, 121.62, 127.27, 132.91, 138.56, 144.21);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 1, 110.68, 116.36, 122.03, 127.71, 133.39, 139.07, 144.75);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 2, 111.03, 116.74, 122.45, 128.16, 133.87, 139.58, 145.28);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 3, 111.39, 117.13, 122.87, 128.60, 134.34, 140.08, 145.82);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 4, 111.74, 117.51, 123.28, 129.05, 134.81, 140.58, 146.35);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 5, 112.09, 117.89, 123.69, 129.49, 135.29, 141.09, 146.88);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 6, 112.44, 118.27, 124.10, 129.93, 135.76, 141.59, 147.42);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 7, 112.79, 118.65, 124.51, 130.37, 136.23, 142.09, 147.95);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 8, 113.14, 119.03, 124.92, 130.81, 136.70, 142.59, 148.48);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 9, 113.49, 119.41, 125.33, 131.25, 137.17, 143.09, 149.01);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 10, 113.84, 119.79, 125.74, 131.69, 137.64, 143.59, 149.54);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (8, 11, 114.18, 120.16, 126.15, 132.13, 138.11, 144.09, 150.07);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 0, 114.53, 120.54, 126.55, 132.57, 138.58, 144.59, 150.60);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 1, 114.88, 120.92, 126.96, 133.00, 139.05, 145.09, 151.13);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 2, 115.22, 121.29, 127.37, 133.44, 139.51, 145.59, 151.66);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 3, 115.57, 121.67, 127.77, 133.88, 139.98, 146.08, 152.19);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 4, 115.91, 122.05, 128.18, 134.31, 140.45, 146.58, 152.71);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 5, 116.26, 122.42, 128.58, 134.75, 140.91, 147.08, 153.24);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 6, 116.60, 122.79, 128.99, 135.18, 141.38, 147.57, 153.77);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 7, 116.95, 123.17, 129.39, 135.62, 141.84, 148.06, 154.29);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 8, 117.29, 123.54, 129.80, 136.05, 142.30, 148.56, 154.81);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 9, 117.63, 123.92, 130.20, 136.48, 142.77, 149.05, 155.33);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 10, 117.97, 124.29, 130.60, 136.92, 143.23, 149.54, 155.86);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (9, 11, 118.32, 124.66, 131.00, 137.35, 143.69, 150.04, 156.38);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 0, 118.66, 125.03, 131.41, 137.78, 144.15, 150.53, 156.90);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 1, 119.00, 125.41, 131.81, 138.21, 144.62, 151.02, 157.42);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 2, 119.35, 125.78, 132.21, 138.65, 145.08, 151.51, 157.94);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 3, 119.69, 126.15, 132.62, 139.08, 145.54, 152.01, 158.47);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 4, 120.04, 126.53, 133.02, 139.52, 146.01, 152.50, 158.99);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 5, 120.38, 126.91, 133.43, 139.95, 146.48, 153.00, 159.52);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 6, 120.74, 127.29, 133.84, 140.39, 146.95, 153.50, 160.05);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 7, 121.09, 127.67, 134.26, 140.84, 147.42, 154.00, 160.59);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 8, 121.45, 128.06, 134.67, 141.29, 147.90, 154.51, 161.12);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 9, 121.81, 128.45, 135.10, 141.74, 148.38, 155.02, 161.66);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 10, 122.18, 128.85, 135.52, 142.19, 148.86, 155.53, 162.21);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (10, 11, 122.54, 129.25, 135.95, 142.65, 149.35, 156.05, 162.76);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 0, 122.92, 129.65, 136.38, 143.11, 149.84, 156.57, 163.30);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 1, 123.30, 130.06, 136.82, 143.58, 150.34, 157.10, 163.86);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 2, 123.68, 130.47, 137.26, 144.05, 150.84, 157.63, 164.42);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 3, 124.07, 130.89, 137.71, 144.53, 151.35, 158.17, 164.99);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 4, 124.46, 131.31, 138.16, 145.01, 151.86, 158.71, 165.56);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 5, 124.86, 131.74, 138.62, 145.50, 152.38, 159.25, 166.13);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 6, 125.26, 132.17, 139.08, 145.99, 152.90, 159.81, 166.71);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 7, 125.67, 132.61, 139.55, 146.49, 153.43, 160.36, 167.30);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 8, 126.09, 133.06, 140.03, 146.99, 153.96, 160.93, 167.90);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 9, 126.51, 133.51, 140.51, 147.50, 154.50, 161.50, 168.50);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 10, 126.94, 133.97, 141.00, 148.02, 155.05, 162.08, 169.10);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (11, 11, 127.38, 134.44, 141.49, 148.55, 155.60, 162.66, 169.72);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 0, 127.82, 134.91, 141.99, 149.08, 156.17, 163.25, 170.34);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 1, 128.28, 135.39, 142.51, 149.62, 156.74, 163.85, 170.96);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 2, 128.73, 135.88, 143.02, 150.17, 157.31, 164.46, 171.60);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 3, 129.21, 136.38, 143.55, 150.73, 157.90, 165.07, 172.24);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 4, 129.68, 136.88, 144.09, 151.29, 158.49, 165.70, 172.90);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 5, 130.17, 137.40, 144.63, 151.86, 159.09, 166.33, 173.56);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 6, 130.66, 137.92, 145.18, 152.44, 159.70, 166.96, 174.23);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 7, 131.16, 138.45, 145.74, 153.03, 160.32, 167.61, 174.90);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 8, 131.67, 138.99, 146.30, 153.62, 160.94, 168.26, 175.58);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 9, 132.19, 139.53, 146.88, 154.22, 161.57, 168.91, 176.26);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 10, 132.70, 140.08, 147.45, 154.83, 162.20, 169.57, 176.95);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (12, 11, 133.23, 140.63, 148.03, 155.43, 162.83, 170.24, 177.64);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 0, 133.76, 141.19, 148.61, 156.04, 163.47, 170.90, 178.33);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 1, 134.29, 141.75, 149.20, 156.65, 164.11, 171.56, 179.01);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 2, 134.83, 142.31, 149.79, 157.27, 164.75, 172.23, 179.70);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 3, 135.36, 142.87, 150.37, 157.88, 165.38, 172.89, 180.39);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 4, 135.90, 143.43, 150.96, 158.49, 166.02, 173.55, 181.08);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 5, 136.44, 143.99, 151.54, 159.09, 166.65, 174.20, 181.75);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 6, 136.97, 144.54, 152.12, 159.70, 167.27, 174.85, 182.42);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 7, 137.50, 145.10, 152.70, 160.29, 167.89, 175.49, 183.09);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 8, 138.03, 145.65, 153.27, 160.89, 168.50, 176.12, 183.74);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 9, 138.56, 146.20, 153.83, 161.47, 169.11, 176.75, 184.38);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 10, 139.08, 146.74, 154.39, 162.05, 169.71, 177.36, 185.02);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (13, 11, 139.59, 147.27, 154.95, 162.62, 170.30, 177.97, 185.65);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 0, 140.10, 147.80, 155.49, 163.18, 170.87, 178.57, 186.26);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 1, 140.61, 148.32, 156.03, 163.73, 171.44, 179.15, 186.85);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 2, 141.10, 148.83, 156.55, 164.27, 171.99, 179.72, 187.44);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 3, 141.59, 149.33, 157.06, 164.80, 172.54, 180.27, 188.01);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 4, 142.07, 149.82, 157.57, 165.31, 173.06, 180.81, 188.56);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 5, 142.54, 150.30, 158.06, 165.82, 173.58, 181.33, 189.09);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 6, 143.00, 150.77, 158.54, 166.31, 174.07, 181.84, 189.61);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 7, 143.45, 151.23, 159.00, 166.78, 174.56, 182.33, 190.11);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 8, 143.89, 151.67, 159.46, 167.24, 175.03, 182.81, 190.60);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 9, 144.32, 152.11, 159.90, 167.69, 175.48, 183.27, 191.06);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 10, 144.74, 152.53, 160.33, 168.13, 175.92, 183.72, 191.51);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (14, 11, 145.15, 152.95, 160.75, 168.55, 176.35, 184.15, 191.95);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 0, 145.55, 153.35, 161.15, 168.96, 176.76, 184.57, 192.37);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 1, 145.94, 153.74, 161.55, 169.35, 177.16, 184.97, 192.77);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 2, 146.32, 154.13, 161.93, 169.74, 177.55, 185.35, 193.16);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 3, 146.69, 154.50, 162.30, 170.11, 177.92, 185.72, 193.53);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 4, 147.05, 154.86, 162.66, 170.47, 178.27, 186.08, 193.89);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 5, 147.40, 155.20, 163.01, 170.81, 178.62, 186.42, 194.23);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 6, 147.74, 155.54, 163.34, 171.15, 178.95, 186.75, 194.55);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 7, 148.07, 155.87, 163.67, 171.47, 179.27, 187.06, 194.86);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 8, 148.39, 156.19, 163.98, 171.78, 179.57, 187.37, 195.16);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 9, 148.71, 156.50, 164.28, 172.07, 179.86, 187.65, 195.44);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 10, 149.01, 156.79, 164.58, 172.36, 180.14, 187.93, 195.71);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (15, 11, 149.30, 157.08, 164.86, 172.63, 180.41, 188.19, 195.97);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 0, 149.58, 157.35, 165.12, 172.90, 180.67, 188.44, 196.21);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 1, 149.86, 157.62, 165.38, 173.15, 180.91, 188.67, 196.44);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 2, 150.12, 157.87, 165.63, 173.39, 181.14, 188.90, 196.65);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 3, 150.37, 158.12, 165.87, 173.61, 181.36, 189.11, 196.85);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 4, 150.62, 158.35, 166.09, 173.83, 181.57, 189.30, 197.04);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 5, 150.85, 158.58, 166.31, 174.03, 181.76, 189.49, 197.21);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 6, 151.08, 158.79, 166.51, 174.23, 181.94, 189.66, 197.37);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 7, 151.29, 159.00, 166.70, 174.41, 182.11, 189.82, 197.52);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 8, 151.50, 159.19, 166.88, 174.58, 182.27, 189.97, 197.66);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 9, 151.69, 159.38, 167.06, 174.74, 182.42, 190.10, 197.78);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 10, 151.88, 159.55, 167.22, 174.89, 182.56, 190.23, 197.90);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (16, 11, 152.06, 159.71, 167.37, 175.03, 182.69, 190.35, 198.00);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 0, 152.23, 159.87, 167.52, 175.16, 182.80, 190.45, 198.09);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 1, 152.39, 160.02, 167.65, 175.28, 182.91, 190.54, 198.17);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 2, 152.54, 160.16, 167.78, 175.40, 183.01, 190.63, 198.25);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 3, 152.69, 160.29, 167.90, 175.50, 183.10, 190.70, 198.31);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 4, 152.83, 160.42, 168.01, 175.60, 183.19, 190.77, 198.36);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 5, 152.96, 160.54, 168.11, 175.69, 183.26, 190.83, 198.41);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 6, 153.09, 160.65, 168.21, 175.77, 183.33, 190.89, 198.45);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 7, 153.21, 160.75, 168.30, 175.84, 183.39, 190.93, 198.48);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 8, 153.32, 160.85, 168.38, 175.91, 183.44, 190.97, 198.51);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 9, 153.43, 160.95, 168.46, 175.98, 183.49, 191.01, 198.53);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 10, 153.54, 161.04, 168.54, 176.04, 183.54, 191.04, 198.54);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (17, 11, 153.64, 161.12, 168.61, 176.09, 183.58, 191.06, 198.55);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 0, 153.73, 161.20, 168.67, 176.14, 183.62, 191.09, 198.56);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 1, 153.82, 161.28, 168.74, 176.19, 183.65, 191.11, 198.56);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 2, 153.91, 161.36, 168.80, 176.24, 183.68, 191.12, 198.56);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 3, 154.00, 161.42, 168.85, 176.28, 183.70, 191.13, 198.56);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 4, 154.08, 161.49, 168.90, 176.32, 183.73, 191.14, 198.55);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 5, 154.16, 161.56, 168.95, 176.35, 183.75, 191.15, 198.55);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 6, 154.24, 161.62, 169.00, 176.39, 183.77, 191.15, 198.53);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 7, 154.31, 161.68, 169.05, 176.42, 183.79, 191.15, 198.52);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 8, 154.38, 161.74, 169.09, 176.45, 183.80, 191.15, 198.51);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 9, 154.45, 161.79, 169.13, 176.47, 183.81, 191.15, 198.49);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 10, 154.52, 161.85, 169.17, 176.50, 183.82, 191.15, 198.47);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (18, 11, 154.59, 161.90, 169.21, 176.52, 183.83, 191.14, 198.46);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (19, 0, 154.65, 161.95, 169.24, 176.54, 183.84, 191.14, 198.44);
INSERT INTO R_TALLA_EDAD_HOMBRE_5_19_AÑOS VALUES (19, 1, 154.65, 161.95, 169.24, 176.54, 183.84, 191.14, 198.44);
CREATE TABLE R_TALLA_EDAD_MUJER_5_19_AÑOS (años LONG, meses LONG, menos_3DE DOUBLE, menos_2DE DOUBLE, menos_1DE DOUBLE, mediana DOUBLE, unoDE DOUBLE, dosDE DOUBLE, tresDE DOUBLE);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (5, 0, 94.85, 99.59, 104.33, 109.07, 113.81, 118.55, 123.29);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (5, 1, 95.28, 100.06, 104.83, 109.60, 114.37, 119.15, 123.92);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (5, 2, 95.71, 100.51, 105.32, 110.13, 114.93, 119.74, 124.54);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (5, 3, 96.13, 100.97, 105.81, 110.65, 115.48, 120.32, 125.16);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (5, 4, 96.55, 101.42, 106.29, 111.16, 116.03, 120.90, 125.77);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (5, 5, 96.96, 101.87, 106.77, 111.67, 116.57, 121.47, 126.38);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (5, 6, 97.37, 102.31, 107.24, 112.18, 117.11, 122.04, 126.98);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (5, 7, 97.78, 102.75, 107.71, 112.68, 117.64, 122.61, 127.57);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (5, 8, 98.18, 103.18, 108.18, 113.17, 118.17, 123.17, 128.16);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (5, 9, 98.58, 103.61, 108.64, 113.67, 118.69, 123.72, 128.75);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (5, 10, 98.98, 104.04, 109.10, 114.16, 119.21, 124.27, 129.33);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (5, 11, 99.38, 104.46, 109.55, 114.64, 119.73, 124.82, 129.91);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (6, 0, 99.77, 104.89, 110.00, 115.12, 120.24, 125.36, 130.48);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (6, 1, 100.16, 105.31, 110.45, 115.60, 120.75, 125.90, 131.05);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (6, 2, 100.55, 105.72, 110.90, 116.08, 121.26, 126.44, 131.62);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (6, 3, 100.93, 106.14, 111.35, 116.56, 121.77, 126.97, 132.18);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (6, 4, 101.32, 106.56, 111.79, 117.03, 122.27, 127.51, 132.74);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (6, 5, 101.70, 106.97, 112.24, 117.50, 122.77, 128.04, 133.30);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (6, 6, 102.09, 107.38, 112.68, 117.98, 123.27, 128.57, 133.86);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (6, 7, 102.48, 107.80, 113.12, 118.45, 123.77, 129.10, 134.42);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (6, 8, 102.86, 108.21, 113.57, 118.92, 124.27, 129.63, 134.98);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (6, 9, 103.25, 108.63, 114.01, 119.39, 124.77, 130.16, 135.54);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (6, 10, 103.63, 109.04, 114.45, 119.86, 125.28, 130.69, 136.10);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (6, 11, 104.02, 109.46, 114.90, 120.34, 125.78, 131.22, 136.66);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (7, 0, 104.41, 109.88, 115.34, 120.81, 126.28, 131.74, 137.21);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (7, 1, 104.80, 110.29, 115.79, 121.28, 126.78, 132.28, 137.77);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (7, 2, 105.19, 110.71, 116.24, 121.76, 127.28, 132.80, 138.33);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (7, 3, 105.58, 111.13, 116.68, 122.23, 127.79, 133.34, 138.89);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (7, 4, 105.97, 111.55, 117.13, 122.71, 128.29, 133.87, 139.45);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (7, 5, 106.37, 111.97, 117.58, 123.19, 128.79, 134.40, 140.01);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (7, 6, 106.76, 112.40, 118.03, 123.66, 129.30, 134.93, 140.57);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (7, 7, 107.16, 112.82, 118.48, 124.14, 129.81, 135.47, 141.13);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (7, 8, 107.56, 113.25, 118.93, 124.62, 130.31, 136.00, 141.69);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (7, 9, 107.96, 113.67, 119.39, 125.10, 130.82, 136.54, 142.25);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (7, 10, 108.36, 114.10, 119.84, 125.59, 131.33, 137.07, 142.82);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (7, 11, 108.76, 114.53, 120.30, 126.07, 131.84, 137.61, 143.38);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (8, 0, 109.16, 114.96, 120.76, 126.56, 132.35, 138.15, 143.95);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (8, 1, 109.57, 115.39, 121.22, 127.04, 132.87, 138.69, 144.52);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (8, 2, 109.98, 115.83, 121.68, 127.53, 133.38, 139.23, 145.08);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (8, 3, 110.39, 116.27, 122.14, 128.02, 133.90, 139.77, 145.65);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (8, 4, 110.80, 116.70, 122.61, 128.51, 134.41, 140.32, 146.22);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (8, 5, 111.21, 117.14, 123.07, 129.00, 134.93, 140.86, 146.79);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (8, 6, 111.63, 117.58, 123.54, 129.50, 135.45, 141.41, 147.37);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (8, 7, 112.05, 118.03, 124.01, 129.99, 135.98, 141.96, 147.94);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (8, 8, 112.47, 118.47, 124.48, 130.49, 136.50, 142.51, 148.51);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (8, 9, 112.89, 118.92, 124.95, 130.99, 137.02, 143.06, 149.09);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (8, 10, 113.31, 119.37, 125.43, 131.49, 137.55, 143.61, 149.67);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (8, 11, 113.74, 119.82, 125.91, 131.99, 138.08, 144.16, 150.25);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (9, 0, 114.16, 120.27, 126.38, 132.49, 138.61, 144.72, 150.83);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (9, 1, 114.59, 120.73, 126.86, 133.00, 139.13, 145.27, 151.40);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (9, 2, 115.02, 121.18, 127.34, 133.50, 139.66, 145.82, 151.98);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (9, 3, 115.46, 121.64, 127.83, 134.01, 140.20, 146.38, 152.57);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (9, 4, 115.89, 122.10, 128.31, 134.52, 140.73, 146.94, 153.15);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (9, 5, 116.33, 122.56, 128.80, 135.03, 141.26, 147.50, 153.73);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (9, 6, 116.77, 123.03, 129.28, 135.54, 141.80, 148.06, 154.31);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (9, 7, 117.21, 123.49, 129.77, 136.05, 142.33, 148.62, 154.90);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (9, 8, 117.66, 123.96, 130.26, 136.57, 142.87, 149.17, 155.48);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (9, 9, 118.10, 124.43, 130.75, 137.08, 143.41, 149.74, 156.07);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (9, 10, 118.54, 124.90, 131.25, 137.60, 143.95, 150.30, 156.65);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (9, 11, 118.99, 125.37, 131.74, 138.12, 144.49, 150.86, 157.24);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (10, 0, 119.45, 125.84, 132.24, 138.64, 145.03, 151.43, 157.83);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (10, 1, 119.90, 126.32, 132.74, 139.16, 145.58, 151.99, 158.41);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (10, 2, 120.36, 126.80, 133.24, 139.68, 146.12, 152.56, 159.00);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (10, 3, 120.82, 127.28, 133.74, 140.20, 146.67, 153.13, 159.59);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (10, 4, 121.28, 127.76, 134.25, 140.73, 147.21, 153.70, 160.18);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (10, 5, 121.74, 128.25, 134.75, 141.26, 147.76, 154.27, 160.77);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (10, 6, 122.21, 128.74, 135.26, 141.79, 148.32, 154.84, 161.37);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (10, 7, 122.68, 129.23, 135.77, 142.32, 148.87, 155.41, 161.96);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (10, 8, 123.15, 129.72, 136.29, 142.85, 149.42, 155.99, 162.55);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (10, 9, 123.63, 130.21, 136.80, 143.39, 149.97, 156.56, 163.15);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (10, 10, 124.10, 130.71, 137.31, 143.92, 150.53, 157.14, 163.74);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (10, 11, 124.57, 131.20, 137.83, 144.46, 151.09, 157.71, 164.34);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (11, 0, 125.05, 131.70, 138.35, 144.99, 151.64, 158.29, 164.93);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (11, 1, 125.53, 132.20, 138.86, 145.53, 152.19, 158.86, 165.52);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (11, 2, 126.01, 132.69, 139.38, 146.06, 152.75, 159.43, 166.11);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (11, 3, 126.49, 133.19, 139.89, 146.60, 153.30, 160.00, 166.70);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (11, 4, 126.97, 133.69, 140.41, 147.13, 153.85, 160.56, 167.28);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (11, 5, 127.45, 134.18, 140.92, 147.65, 154.39, 161.13, 167.86);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (11, 6, 127.92, 134.68, 141.43, 148.18, 154.93, 161.69, 168.44);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (11, 7, 128.40, 135.16, 141.93, 148.70, 155.47, 162.24, 169.01);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (11, 8, 128.87, 135.65, 142.44, 149.22, 156.00, 162.79, 169.57);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (11, 9, 129.33, 136.13, 142.93, 149.73, 156.53, 163.33, 170.13);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (11, 10, 129.80, 136.61, 143.43, 150.24, 157.05, 163.87, 170.68);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (11, 11, 130.26, 137.09, 143.91, 150.74, 157.57, 164.39, 171.22);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (12, 0, 130.71, 137.55, 144.39, 151.23, 158.07, 164.91, 171.75);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (12, 1, 131.16, 138.02, 144.87, 151.72, 158.57, 165.42, 172.27);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (12, 2, 131.60, 138.47, 145.33, 152.20, 159.06, 165.92, 172.79);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (12, 3, 132.04, 138.91, 145.79, 152.66, 159.54, 166.41, 173.29);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (12, 4, 132.46, 139.35, 146.23, 153.12, 160.01, 166.89, 173.78);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (12, 5, 132.88, 139.78, 146.67, 153.57, 160.46, 167.36, 174.25);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (12, 6, 133.29, 140.20, 147.10, 154.00, 160.91, 167.81, 174.72);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (12, 7, 133.69, 140.60, 147.52, 154.43, 161.34, 168.25, 175.17);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (12, 8, 134.09, 141.01, 147.92, 154.84, 161.76, 168.68, 175.60);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (12, 9, 134.47, 141.39, 148.32, 155.24, 162.17, 169.09, 176.02);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (12, 10, 134.84, 141.77, 148.70, 155.63, 162.56, 169.50, 176.43);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (12, 11, 135.20, 142.14, 149.07, 156.01, 162.95, 169.88, 176.82);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (13, 0, 135.55, 142.49, 149.43, 156.37, 163.32, 170.26, 177.20);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (13, 1, 135.89, 142.84, 149.78, 156.73, 163.67, 170.62, 177.56);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (13, 2, 136.23, 143.17, 150.12, 157.07, 164.01, 170.96, 177.91);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (13, 3, 136.55, 143.50, 150.44, 157.39, 164.34, 171.29, 178.24);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (13, 4, 136.85, 143.80, 150.76, 157.71, 164.66, 171.61, 178.56);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (13, 5, 137.15, 144.11, 151.06, 158.01, 164.96, 171.92, 178.87);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (13, 6, 137.44, 144.39, 151.35, 158.30, 165.25, 172.20, 179.16);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (13, 7, 137.72, 144.67, 151.63, 158.58, 165.53, 172.48, 179.43);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (13, 8, 137.99, 144.94, 151.89, 158.84, 165.79, 172.74, 179.70);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (13, 9, 138.24, 145.19, 152.15, 159.10, 166.05, 173.00, 179.95);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (13, 10, 138.49, 145.44, 152.39, 159.34, 166.29, 173.24, 180.18);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (13, 11, 138.73, 145.68, 152.62, 159.57, 166.52, 173.46, 180.41);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (14, 0, 138.96, 145.90, 152.85, 159.79, 166.73, 173.67, 180.62);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (14, 1, 139.18, 146.12, 153.06, 160.00, 166.94, 173.88, 180.82);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (14, 2, 139.39, 146.32, 153.26, 160.20, 167.13, 174.07, 181.01);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (14, 3, 139.59, 146.52, 153.45, 160.39, 167.32, 174.25, 181.18);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (14, 4, 139.78, 146.71, 153.64, 160.56, 167.49, 174.42, 181.34);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (14, 5, 139.96, 146.89, 153.81, 160.73, 167.66, 174.58, 181.50);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (14, 6, 140.14, 147.06, 153.98, 160.89, 167.81, 174.73, 181.64);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (14, 7, 140.31, 147.22, 154.13, 161.04, 167.95, 174.87, 181.78);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (14, 8, 140.47, 147.37, 154.28, 161.18, 168.09, 174.99, 181.90);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (14, 9, 140.62, 147.52, 154.42, 161.32, 168.22, 175.12, 182.02);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (14, 10, 140.76, 147.66, 154.55, 161.44, 168.34, 175.23, 182.12);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (14, 11, 140.90, 147.79, 154.67, 161.56, 168.45, 175.33, 182.22);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (15, 0, 141.03, 147.91, 154.79, 161.67, 168.55, 175.43, 182.31);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (15, 1, 141.16, 148.03, 154.90, 161.77, 168.64, 175.52, 182.39);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (15, 2, 141.27, 148.14, 155.00, 161.87, 168.73, 175.60, 182.46);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (15, 3, 141.38, 148.24, 155.10, 161.96, 168.82, 175.67, 182.53);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (15, 4, 141.49, 148.34, 155.19, 162.04, 168.89, 175.74, 182.59);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (15, 5, 141.59, 148.43, 155.27, 162.12, 168.96, 175.80, 182.65);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (15, 6, 141.68, 148.52, 155.35, 162.19, 169.02, 175.86, 182.69);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (15, 7, 141.77, 148.60, 155.43, 162.25, 169.08, 175.91, 182.74);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (15, 8, 141.86, 148.68, 155.50, 162.32, 169.13, 175.95, 182.77);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (15, 9, 141.94, 148.75, 155.56, 162.37, 169.18, 175.99, 182.81);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (15, 10, 142.01, 148.82, 155.62, 162.42, 169.23, 176.03, 182.84);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (15, 11, 142.09, 148.88, 155.68, 162.47, 169.27, 176.06, 182.86);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (16, 0, 142.16, 148.94, 155.73, 162.52, 169.30, 176.09, 182.88);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (16, 1, 142.22, 149.00, 155.78, 162.56, 169.33, 176.11, 182.89);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (16, 2, 142.28, 149.05, 155.82, 162.59, 169.36, 176.13, 182.90);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (16, 3, 142.34, 149.10, 155.87, 162.63, 169.39, 176.15, 182.91);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (16, 4, 142.40, 149.15, 155.91, 162.66, 169.41, 176.17, 182.92);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (16, 5, 142.45, 149.20, 155.94, 162.69, 169.44, 176.18, 182.93);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (16, 6, 142.50, 149.24, 155.98, 162.72, 169.45, 176.19, 182.93);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (16, 7, 142.55, 149.28, 156.01, 162.74, 169.47, 176.20, 182.94);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (16, 8, 142.60, 149.32, 156.04, 162.77, 169.49, 176.21, 182.93);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (16, 9, 142.65, 149.36, 156.08, 162.79, 169.51, 176.22, 182.94);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (16, 10, 142.69, 149.40, 156.11, 162.81, 169.52, 176.23, 182.93);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (16, 11, 142.74, 149.44, 156.14, 162.83, 169.53, 176.23, 182.93);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (17, 0, 142.78, 149.47, 156.16, 162.85, 169.55, 176.24, 182.93);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (17, 1, 142.82, 149.51, 156.19, 162.87, 169.56, 176.24, 182.93);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (17, 2, 142.86, 149.54, 156.22, 162.89, 169.57, 176.25, 182.92);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (17, 3, 142.90, 149.57, 156.24, 162.91, 169.58, 176.25, 182.92);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (17, 4, 142.94, 149.61, 156.27, 162.93, 169.59, 176.25, 182.92);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (17, 5, 142.98, 149.64, 156.29, 162.95, 169.60, 176.26, 182.91);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (17, 6, 143.02, 149.67, 156.32, 162.96, 169.61, 176.26, 182.91);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (17, 7, 143.06, 149.70, 156.34, 162.98, 169.62, 176.26, 182.91);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (17, 8, 143.09, 149.73, 156.36, 163.00, 169.63, 176.27, 182.91);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (17, 9, 143.13, 149.76, 156.39, 163.01, 169.64, 176.27, 182.90);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (17, 10, 143.16, 149.79, 156.41, 163.03, 169.65, 176.27, 182.90);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (17, 11, 143.20, 149.81, 156.43, 163.05, 169.66, 176.28, 182.89);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (18, 0, 143.23, 149.84, 156.45, 163.06, 169.67, 176.28, 182.89);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (18, 1, 143.26, 149.87, 156.47, 163.07, 169.68, 176.28, 182.88);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (18, 2, 143.30, 149.89, 156.49, 163.09, 169.68, 176.28, 182.88);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (18, 3, 143.33, 149.92, 156.51, 163.10, 169.69, 176.28, 182.87);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (18, 4, 143.36, 149.94, 156.52, 163.11, 169.69, 176.28, 182.86);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (18, 5, 143.38, 149.96, 156.54, 163.12, 169.70, 176.28, 182.86);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (18, 6, 143.41, 149.98, 156.55, 163.13, 169.70, 176.28, 182.85);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (18, 7, 143.43, 150.00, 156.57, 163.14, 169.70, 176.27, 182.84);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (18, 8, 143.45, 150.02, 156.58, 163.14, 169.70, 176.27, 182.83);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (18, 9, 143.48, 150.03, 156.59, 163.15, 169.70, 176.26, 182.82);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (18, 10, 143.49, 150.05, 156.60, 163.15, 169.70, 176.26, 182.81);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (18, 11, 143.52, 150.06, 156.61, 163.15, 169.70, 176.24, 182.79);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (19, 0, 143.53, 150.07, 156.61, 163.15, 169.70, 176.24, 182.78);
INSERT INTO R_TALLA_EDAD_MUJER_5_19_AÑOS VALUES (19, 1, 143.53, 150.07, 156.61, 163.15, 169.70, 176.24, 182.78);
CREATE TABLE PA_NIÑOS (edad LONG, percentilPA LONG, PAS_TALLA_5 LONG, PAS_TALLA_10 LONG, PAS_TALLA_25 LONG, PAS_TALLA_50 LONG, PAS_TALLA_75 LONG, PAS_TALLA_90 LONG, PAS_TALLA_95 LONG, PAD_TALLA_5 LONG, PAD_TALLA_10 LONG, PAD_TALLA_25 LONG, PAD_TALLA_50 LONG, PAD_TALLA_75 LONG, PAD_TALLA_90 LONG, PAD_TALLA_95 LONG);
INSERT INTO PA_NIÑOS VALUES (1, 50, 80, 81, 83, 85, 87, 88, 89, 34, 35, 36, 37, 38, 39, 39);
INSERT INTO PA_NIÑOS VALUES (1, 90, 94, 95, 97, 99, 100, 102, 103, 49, 50, 51, 52, 53, 53, 54);
INSERT INTO PA_NIÑOS VALUES (1, 95, 98, 99, 101, 103, 104, 106, 106, 54, 54, 55, 56, 57, 58, 58);
INSERT INTO PA_NIÑOS VALUES (1, 99, 105, 106, 108, 110, 112, 113, 114, 61, 62, 63, 64, 65, 66, 66);
INSERT INTO PA_NIÑOS VALUES (2, 50, 84, 85, 87, 88, 90, 92, 92, 39, 40, 41, 42, 43, 44, 44);
INSERT INTO PA_NIÑOS VALUES (2, 90, 97, 99, 100, 102, 104, 105, 106, 54, 55, 56, 57, 58, 58, 59);
INSERT INTO PA_NIÑOS VALUES (2, 95, 101, 102, 104, 106, 108, 109, 110, 59, 59, 60, 61, 62, 63, 63);
INSERT INTO PA_NIÑOS VALUES (2, 99, 109, 110, 111, 113, 115, 117, 117, 66, 67, 68, 69, 70, 71, 71);
INSERT INTO PA_NIÑOS VALUES (3, 50, 86, 87, 89, 91, 93, 94, 95, 44, 44, 45, 46, 47, 48, 48);
INSERT INTO PA_NIÑOS VALUES (3, 90, 100, 101, 103, 105, 107, 108, 109, 59, 59, 60, 61, 62, 63, 63);
INSERT INTO PA_NIÑOS VALUES (3, 95, 104, 105, 107, 109, 110, 112, 113, 63, 63, 64, 65, 66, 67, 67);
INSERT INTO PA_NIÑOS VALUES (3, 99, 111, 112, 114, 116, 118, 119, 120, 71, 71, 72, 73, 74, 75, 75);
INSERT INTO PA_NIÑOS VALUES (4, 50, 88, 89, 91, 93, 95, 96, 97, 47, 48, 49, 50, 51, 51, 52);
INSERT INTO PA_NIÑOS VALUES (4, 90, 102, 103, 105, 107, 109, 110, 111, 62, 63, 64, 65, 66, 66, 67);
INSERT INTO PA_NIÑOS VALUES (4, 95, 106, 107, 109, 111, 112, 114, 115, 66, 67, 68, 69, 70, 71, 71);
INSERT INTO PA_NIÑOS VALUES (4, 99, 113, 114, 116, 118, 120, 121, 122, 74, 75, 76, 77, 78, 78, 79);
INSERT INTO PA_NIÑOS VALUES (5, 50, 90, 91, 93, 95, 96, 98, 98, 50, 51, 52, 53, 54, 55, 55);
INSERT INTO PA_NIÑOS VALUES (5, 90, 104, 105, 106, 108, 110, 111, 112, 65, 66, 67, 68, 69, 69, 70);
INSERT INTO PA_NIÑOS VALUES (5, 95, 108, 109, 110, 112, 114, 115, 116, 69, 70, 71, 72, 73, 74, 74);
INSERT INTO PA_NIÑOS VALUES (5, 99, 115, 116, 118, 120, 121, 123, 123, 77, 78, 79, 80, 81, 81, 82);
INSERT INTO PA_NIÑOS VALUES (6, 50, 91, 92, 94, 96, 98, 99, 100, 53, 53, 54, 55, 56, 57, 57);
INSERT INTO PA_NIÑOS VALUES (6, 90, 105, 106, 108, 110, 111, 113, 113, 68, 68, 69, 70, 71, 72, 72);
INSERT INTO PA_NIÑOS VALUES (6, 95, 109, 110, 112, 114, 115, 117, 117, 72, 72, 73, 74, 75, 76, 76);
INSERT INTO PA_NIÑOS VALUES (6, 99, 116, 117, 119, 121, 123, 124, 125, 80, 80, 81, 82, 83, 84, 84);
INSERT INTO PA_NIÑOS VALUES (7, 50, 92, 94, 95, 97, 99, 100, 101, 55, 55, 56, 57, 58, 59, 59);
INSERT INTO PA_NIÑOS VALUES (7, 90, 106, 107, 109, 111, 113, 114, 115, 70, 70, 71, 72, 73, 74, 74);
INSERT INTO PA_NIÑOS VALUES (7, 95, 110, 111, 113, 115, 117, 118, 119, 74, 74, 75, 76, 77, 78, 78);
INSERT INTO PA_NIÑOS VALUES (7, 99, 117, 118, 120, 122, 124, 125, 126, 82, 82, 83, 84, 85, 86, 86);
INSERT INTO PA_NIÑOS VALUES (8, 50, 94, 95, 97, 99, 100, 102, 102, 56, 57, 58, 59, 60, 60, 61);
INSERT INTO PA_NIÑOS VALUES (8, 90, 107, 109, 110, 112, 114, 115, 116, 71, 72, 72, 73, 74, 75, 76);
INSERT INTO PA_NIÑOS VALUES (8, 95, 111, 112, 114, 116, 118, 119, 120, 75, 76, 77, 78, 79, 79, 80);
INSERT INTO PA_NIÑOS VALUES (8, 99, 119, 120, 122, 123, 125, 127, 127, 83, 84, 85, 86, 87, 87, 88);
INSERT INTO PA_NIÑOS VALUES (9, 50, 95, 96, 98, 100, 102, 103, 104, 57, 58, 59, 60, 61, 61, 62);
INSERT INTO PA_NIÑOS VALUES (9, 90, 109, 110, 112, 114, 115, 117, 118, 72, 73, 74, 75, 76, 76, 77);
INSERT INTO PA_NIÑOS VALUES (9, 95, 113, 114, 116, 118, 119, 121, 121, 76, 77, 78, 79, 80, 81, 81);
INSERT INTO PA_NIÑOS VALUES (9, 99, 120, 121, 123, 125, 127, 128, 129, 84, 85, 86, 87, 88, 88, 89);
INSERT INTO PA_NIÑOS VALUES (10, 50, 97, 98, 100, 102, 103, 105, 106, 58, 59, 60, 61, 61, 62, 63);
INSERT INTO PA_NIÑOS VALUES (10, 90, 111, 112, 114, 115, 117, 119, 119, 73, 73, 74, 75, 76, 77, 78);
INSERT INTO PA_NIÑOS VALUES (10, 95, 115, 116, 117, 119, 121, 122, 123, 77, 78, 79, 80, 81, 81, 82);
INSERT INTO PA_NIÑOS VALUES (10, 99, 122, 123, 125, 127, 128, 130, 130, 85, 86, 86, 88, 88, 89, 90);
INSERT INTO PA_NIÑOS VALUES (11, 50, 99, 100, 102, 104, 105, 107, 107, 59, 59, 60, 61, 62, 63, 63);
INSERT INTO PA_NIÑOS VALUES (11, 90, 113, 114, 115, 117, 119, 120, 121, 74, 74, 75, 76, 77, 78, 78);
INSERT INTO PA_NIÑOS VALUES (11, 95, 117, 118, 119, 121, 123, 124, 125, 78, 78, 79, 80, 81, 82, 82);
INSERT INTO PA_NIÑOS VALUES (11, 99, 124, 125, 127, 129, 130, 132, 132, 86, 86, 87, 88, 89, 90, 90);
INSERT INTO PA_NIÑOS VALUES (12, 50, 101, 102, 104, 106, 108, 109, 110, 59, 60, 61, 62, 63, 63, 64);
INSERT INTO PA_NIÑOS VALUES (12, 90, 115, 116, 118, 120, 121, 123, 123, 74, 75, 75, 76, 77, 78, 79);
INSERT INTO PA_NIÑOS VALUES (12, 95, 119, 120, 122, 123, 125, 127, 127, 78, 79, 80, 81, 82, 82, 83);
INSERT INTO PA_NIÑOS VALUES (12, 99, 126, 127, 129, 131, 133, 134, 135, 86, 87, 88, 89, 90, 90, 91);
INSERT INTO PA_NIÑOS VALUES (13, 50, 104, 105, 106, 108, 110, 111, 112, 60, 60, 61, 62, 63, 64, 64);
INSERT INTO PA_NIÑOS VALUES (13, 90, 117, 118, 120, 122, 124, 125, 126, 75, 75, 76, 77, 78, 79, 79);
INSERT INTO PA_NIÑOS VALUES (13, 95, 121, 122, 124, 126, 128, 129, 130, 79, 79, 80, 81, 82, 83, 83);
INSERT INTO PA_NIÑOS VALUES (13, 99, 128, 130, 131, 133, 135, 136, 137, 87, 87, 88, 89, 90, 91, 91);
INSERT INTO PA_NIÑOS VALUES (14, 50, 106, 107, 109, 111, 113, 114, 115, 60, 61, 62, 63, 64, 65, 65);
INSERT INTO PA_NIÑOS VALUES (14, 90, 120, 121, 123, 125, 126, 128, 128, 75, 76, 77, 78, 79, 79, 80);
INSERT INTO PA_NIÑOS VALUES (14, 95, 124, 125, 127, 128, 130, 132, 132, 80, 80, 81, 82, 83, 84, 84);
INSERT INTO PA_NIÑOS VALUES (14, 99, 131, 132, 134, 136, 138, 139, 140, 87, 88, 89, 90, 91, 92, 92);
INSERT INTO PA_NIÑOS VALUES (15, 50, 109, 110, 112, 113, 115, 117, 117, 61, 62, 63, 64, 65, 66, 66);
INSERT INTO PA_NIÑOS VALUES (15, 90, 122, 124, 125, 127, 129, 130, 131, 76, 77, 78, 79, 80, 80, 81);
INSERT INTO PA_NIÑOS VALUES (15, 95, 126, 127, 129, 131, 133, 134, 135, 81, 81, 82, 83, 84, 85, 85);
INSERT INTO PA_NIÑOS VALUES (15, 99, 134, 135, 136, 138, 140, 142, 142, 88, 89, 90, 91, 92, 93, 93);
INSERT INTO PA_NIÑOS VALUES (16, 50, 111, 112, 114, 116, 118, 119, 120, 63, 63, 64, 65, 66, 67, 67);
INSERT INTO PA_NIÑOS VALUES (16, 90, 125, 126, 128, 130, 131, 133, 134, 78, 78, 79, 80, 81, 82, 82);
INSERT INTO PA_NIÑOS VALUES (16, 95, 129, 130, 132, 134, 135, 137, 137, 82, 83, 83, 84, 85, 86, 87);
INSERT INTO PA_NIÑOS VALUES (16, 99, 136, 137, 139, 141, 143, 144, 145, 90, 90, 91, 92, 93, 94, 94);
INSERT INTO PA_NIÑOS VALUES (17, 50, 114, 115, 116, 118, 120, 121, 122, 65, 66, 66, 67, 68, 69, 70);
INSERT INTO PA_NIÑOS VALUES (17, 90, 127, 128, 130, 132, 134, 135, 136, 80, 80, 81, 82, 83, 84, 84);
INSERT INTO PA_NIÑOS VALUES (17, 95, 131, 132, 134, 136, 138, 139, 140, 84, 85, 86, 87, 87, 88, 89);
INSERT INTO PA_NIÑOS VALUES (17, 99, 139, 140, 141, 143, 145, 146, 147, 92, 93, 93, 94, 95, 96, 97);
CREATE TABLE PA_NIÑAS (edad LONG, percentilPA LONG, PAS_TALLA_5 LONG, PAS_TALLA_10 LONG, PAS_TALLA_25 LONG, PAS_TALLA_50 LONG, PAS_TALLA_75 LONG, PAS_TALLA_90 LONG, PAS_TALLA_95 LONG, PAD_TALLA_5 LONG, PAD_TALLA_10 LONG, PAD_TALLA_25 LONG, PAD_TALLA_50 LONG, PAD_TALLA_75 LONG, PAD_TALLA_90 LONG, PAD_TALLA_95 LONG);
INSERT INTO PA_NIÑAS VALUES (1, 50, 83, 84, 85, 86, 88, 89, 90, 38, 39, 39, 40, 41, 41, 42);
INSERT INTO PA_NIÑAS VALUES (1, 90, 97, 97, 98, 100, 101, 102, 103, 52, 53, 53, 54, 55, 55, 56);
INSERT INTO PA_NIÑAS VALUES (1, 95, 100, 101, 102, 104, 105, 106, 107, 56, 57, 57, 58, 59, 59, 60);
INSERT INTO PA_NIÑAS VALUES (1, 99, 108, 108, 109, 111, 112, 113, 114, 64, 64, 65, 65, 66, 67, 67);
INSERT INTO PA_NIÑAS VALUES (2, 50, 85, 85, 87, 88, 89, 91, 91, 43, 44, 44, 45, 46, 46, 47);
INSERT INTO PA_NIÑAS VALUES (2, 90, 98, 99, 100, 101, 103, 104, 105, 57, 58, 58, 59, 60, 61, 61);
INSERT INTO PA_NIÑAS VALUES (2, 95, 102, 103, 104, 105, 107, 108, 109, 61, 62, 62, 63, 64, 65, 65);
INSERT INTO PA_NIÑAS VALUES (2, 99, 109, 110, 111, 112, 114, 115, 116, 69, 69, 70, 70, 71, 72, 72);
INSERT INTO PA_NIÑAS VALUES (3, 50, 86, 87, 88, 89, 91, 92, 93, 47, 48, 48, 49, 50, 50, 51);
INSERT INTO PA_NIÑAS VALUES (3, 90, 100, 100, 102, 103, 104, 106, 106, 61, 62, 62, 63, 64, 64, 65);
INSERT INTO PA_NIÑAS VALUES (3, 95, 104, 104, 105, 107, 108, 109, 110, 65, 66, 66, 67, 68, 68, 69);
INSERT INTO PA_NIÑAS VALUES (3, 99, 111, 111, 113, 114, 115, 116, 117, 73, 73, 74, 74, 75, 76, 76);
INSERT INTO PA_NIÑAS VALUES (4, 50, 88, 88, 90, 91, 92, 94, 94, 50, 50, 51, 52, 52, 53, 54);
INSERT INTO PA_NIÑAS VALUES (4, 90, 101, 102, 103, 104, 106, 107, 108, 64, 64, 65, 66, 67, 67, 68);
INSERT INTO PA_NIÑAS VALUES (4, 95, 105, 106, 107, 108, 110, 111, 112, 68, 68, 69, 70, 71, 71, 72);
INSERT INTO PA_NIÑAS VALUES (4, 99, 112, 113, 114, 115, 117, 118, 119, 76, 76, 76, 77, 78, 79, 79);
INSERT INTO PA_NIÑAS VALUES (5, 50, 89, 90, 91, 93, 94, 95, 96, 52, 53, 53, 54, 55, 55, 56);
INSERT INTO PA_NIÑAS VALUES (5, 90, 103, 103, 105, 106, 107, 109, 109, 66, 67, 67, 68, 69, 69, 70);
INSERT INTO PA_NIÑAS VALUES (5, 95, 107, 107, 108, 110, 111, 112, 113, 70, 71, 71, 72, 73, 73, 74);
INSERT INTO PA_NIÑAS VALUES (5, 99, 114, 114, 116, 117, 118, 120, 120, 78, 78, 79, 79, 80, 81, 81);
INSERT INTO PA_NIÑAS VALUES (6, 50, 91, 92, 93, 94, 96, 97, 98, 54, 54, 55, 56, 56, 57, 58);
INSERT INTO PA_NIÑAS VALUES (6, 90, 104, 105, 106, 108, 109, 110, 111, 68, 68, 69, 70, 70, 71, 72);
INSERT INTO PA_NIÑAS VALUES (6, 95, 108, 109, 110, 111, 113, 114, 115, 72, 72, 73, 74, 74, 75, 76);
INSERT INTO PA_NIÑAS VALUES (6, 99, 115, 116, 117, 119, 120, 121, 122, 80, 80, 80, 81, 82, 83, 83);
INSERT INTO PA_NIÑAS VALUES (7, 50, 93, 93, 95, 96, 97, 99, 99, 55, 56, 56, 57, 58, 58, 59);
INSERT INTO PA_NIÑAS VALUES (7, 90, 106, 107, 108, 109, 111, 112, 113, 69, 70, 70, 71, 72, 72, 73);
INSERT INTO PA_NIÑAS VALUES (7, 95, 110, 111, 112, 113, 115, 116, 116, 73, 74, 74, 75, 76, 76, 77);
INSERT INTO PA_NIÑAS VALUES (7, 99, 117, 118, 119, 120, 122, 123, 124, 81, 81, 82, 82, 83, 84, 84);
INSERT INTO PA_NIÑAS VALUES (8, 50, 95, 95, 96, 98, 99, 100, 101, 57, 57, 57, 58, 59, 60, 60);
INSERT INTO PA_NIÑAS VALUES (8, 90, 108, 109, 110, 111, 113, 114, 114, 71, 71, 71, 72, 73, 74, 74);
INSERT INTO PA_NIÑAS VALUES (8, 95, 112, 112, 114, 115, 116, 118, 118, 75, 75, 75, 76, 77, 78, 78);
INSERT INTO PA_NIÑAS VALUES (8, 99, 119, 120, 121, 122, 123, 125, 125, 82, 82, 83, 83, 84, 85, 86);
INSERT INTO PA_NIÑAS VALUES (9, 50, 96, 97, 98, 100, 101, 102, 103, 58, 58, 58, 59, 60, 61, 61);
INSERT INTO PA_NIÑAS VALUES (9, 90, 110, 110, 112, 113, 114, 116, 116, 72, 72, 72, 73, 74, 75, 75);
INSERT INTO PA_NIÑAS VALUES (9, 95, 114, 114, 115, 117, 118, 119, 120, 76, 76, 76, 77, 78, 79, 79);
INSERT INTO PA_NIÑAS VALUES (9, 99, 121, 121, 123, 124, 125, 127, 127, 83, 83, 84, 84, 85, 86, 87);
INSERT INTO PA_NIÑAS VALUES (10, 50, 98, 99, 100, 102, 103, 104, 105, 59, 59, 59, 60, 61, 62, 62);
INSERT INTO PA_NIÑAS VALUES (10, 90, 112, 112, 114, 115, 116, 118, 118, 73, 73, 73, 74, 75, 76, 76);
INSERT INTO PA_NIÑAS VALUES (10, 95, 116, 116, 117, 119, 120, 121, 122, 77, 77, 77, 78, 79, 80, 80);
INSERT INTO PA_NIÑAS VALUES (10, 99, 123, 123, 125, 126, 127, 129, 129, 84, 84, 85, 86, 86, 87, 88);
INSERT INTO PA_NIÑAS VALUES (11, 50, 100, 101, 102, 103, 105, 106, 107, 60, 60, 60, 61, 62, 63, 63);
INSERT INTO PA_NIÑAS VALUES (11, 90, 114, 114, 116, 117, 118, 119, 120, 74, 74, 74, 75, 76, 77, 77);
INSERT INTO PA_NIÑAS VALUES (11, 95, 118, 118, 119, 121, 122, 123, 124, 78, 78, 78, 79, 80, 81, 81);
INSERT INTO PA_NIÑAS VALUES (11, 99, 125, 125, 126, 128, 129, 130, 131, 85, 85, 86, 87, 87, 88, 89);
INSERT INTO PA_NIÑAS VALUES (12, 50, 102, 103, 104, 105, 107, 108, 109, 61, 61, 61, 62, 63, 64, 64);
INSERT INTO PA_NIÑAS VALUES (12, 90, 116, 116, 117, 119, 120, 121, 122, 75, 75, 75, 76, 77, 78, 78);
INSERT INTO PA_NIÑAS VALUES (12, 95, 119, 120, 121, 123, 124, 125, 126, 79, 79, 79, 80, 81, 82, 82);
INSERT INTO PA_NIÑAS VALUES (12, 99, 127, 127, 128, 130, 131, 132, 133, 86, 86, 87, 88, 88, 89, 90);
INSERT INTO PA_NIÑAS VALUES (13, 50, 104, 105, 106, 107, 109, 110, 110, 62, 62, 62, 63, 64, 65, 65);
INSERT INTO PA_NIÑAS VALUES (13, 90, 117, 118, 119, 121, 122, 123, 124, 76, 76, 76, 77, 78, 79, 79);
INSERT INTO PA_NIÑAS VALUES (13, 95, 121, 122, 123, 124, 126, 127, 128, 80, 80, 80, 81, 82, 83, 83);
INSERT INTO PA_NIÑAS VALUES (13, 99, 128, 129, 130, 132, 133, 134, 135, 87, 87, 88, 89, 89, 90, 91);
INSERT INTO PA_NIÑAS VALUES (14, 50, 106, 106, 107, 109, 110, 111, 112, 63, 63, 63, 64, 65, 66, 66);
INSERT INTO PA_NIÑAS VALUES (14, 90, 119, 120, 121, 122, 124, 125, 125, 77, 77, 77, 78, 79, 80, 80);
INSERT INTO PA_NIÑAS VALUES (14, 95, 123, 123, 125, 126, 127, 129, 129, 81, 81, 81, 82, 83, 84, 84);
INSERT INTO PA_NIÑAS VALUES (14, 99, 130, 131, 132, 133, 135, 136, 136, 88, 88, 89, 90, 90, 91, 92);
INSERT INTO PA_NIÑAS VALUES (15, 50, 107, 108, 109, 110, 111, 113, 113, 64, 64, 64, 65, 66, 67, 67);
INSERT INTO PA_NIÑAS VALUES (15, 90, 120, 121, 122, 123, 125, 126, 127, 78, 78, 78, 79, 80, 81, 81);
INSERT INTO PA_NIÑAS VALUES (15, 95, 124, 125, 126, 127, 129, 130, 131, 82, 82, 82, 83, 84, 85, 85);
INSERT INTO PA_NIÑAS VALUES (15, 99, 131, 132, 133, 134, 136, 137, 138, 89, 89, 90, 91, 91, 92, 93);
INSERT INTO PA_NIÑAS VALUES (16, 50, 108, 108, 110, 111, 112, 114, 114, 64, 64, 65, 66, 66, 67, 68);
INSERT INTO PA_NIÑAS VALUES (16, 90, 121, 122, 123, 124, 126, 127, 128, 78, 78, 79, 80, 81, 81, 82);
INSERT INTO PA_NIÑAS VALUES (16, 95, 125, 126, 127, 128, 130, 131, 132, 82, 82, 83, 84, 85, 85, 86);
INSERT INTO PA_NIÑAS VALUES (16, 99, 132, 133, 134, 135, 137, 138, 139, 90, 90, 90, 91, 92, 93, 93);
INSERT INTO PA_NIÑAS VALUES (17, 50, 108, 109, 110, 111, 113, 114, 115, 64, 65, 65, 66, 67, 67, 68);
INSERT INTO PA_NIÑAS VALUES (17, 90, 122, 122, 123, 125, 126, 127, 128, 78, 79, 79, 80, 81, 81, 82);
INSERT INTO PA_NIÑAS VALUES (17, 95, 125, 126, 127, 129, 130, 131, 132, 82, 83, 83, 84, 85, 85, 86);
INSERT INTO PA_NIÑAS VALUES (17, 99, 133, 133, 134, 136, 137, 138, 139, 90, 90, 91, 91, 92, 93, 93);
