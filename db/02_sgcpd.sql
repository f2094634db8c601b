-- Document archive and loans (Caltavan.SGCPD.DAO): companies, archives, parameters, process types,
-- archived documents and their attachments, requests, loans and assignments.
DROP TABLE IF EXISTS Estados, Empresa, MaeArchivo, Parametros, TipoProceso, DocumentosArchivo, DocumentoAdjunto,
  DocumentoAdjunto_Temp, Solicitud, Prestamo, Asignacion;

-- Display names of the numeric states of documents, loans and requests.
CREATE TABLE Estados (
  Tipo VARCHAR(20) NOT NULL,
  IdEstado INT NOT NULL,
  Descripcion VARCHAR(100) NOT NULL,
  PRIMARY KEY (Tipo, IdEstado)
);
INSERT INTO Estados VALUES
  ('Documento', 1, 'Archivado'), ('Documento', 2, 'Prestado'),
  ('Prestamo', 1, 'Prestado'), ('Prestamo', 2, 'Devuelto'),
  ('Solicitud', 1, 'Pendiente'), ('Solicitud', 2, 'Atendida'), ('Solicitud', 3, 'Rechazada');

CREATE TABLE Empresa (
  IdEmpresa INT AUTO_INCREMENT PRIMARY KEY,
  Razon VARCHAR(200) NOT NULL,
  Estado BOOLEAN NOT NULL DEFAULT 0,
  Alias VARCHAR(100) NULL
);

CREATE TABLE MaeArchivo (
  IdArchivo INT AUTO_INCREMENT PRIMARY KEY,
  Descripcion VARCHAR(200) NOT NULL,
  IdUsuario INT NULL,
  IdGerencia INT NULL
);

CREATE TABLE Parametros (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Valor VARCHAR(200) NULL,
  Descripcion VARCHAR(200) NULL,
  Grupo VARCHAR(100) NULL,
  Habilitado BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE TipoProceso (
  IdTipoProceso INT AUTO_INCREMENT PRIMARY KEY,
  Descripcion VARCHAR(200) NOT NULL
);

CREATE TABLE DocumentosArchivo (
  IdDocumento INT AUTO_INCREMENT PRIMARY KEY,
  IdDocumento_Temp CHAR(36) NULL,
  IdArchivo INT NULL,
  IdGerencia INT NULL,
  IdEmpresa INT NULL,
  IdTramite INT NULL,
  Descripcion VARCHAR(500) NULL,
  Numero VARCHAR(100) NULL,
  Estado INT NULL,
  IdTipoDocumento INT NULL,
  IdTipoProceso INT NULL,
  Anho VARCHAR(4) NULL,
  Fecha DATETIME NULL,
  UbicacionFisica VARCHAR(200) NULL,
  IdCartera INT NULL,
  CodigoDocumento VARCHAR(100) NULL
);

CREATE TABLE DocumentoAdjunto (
  IdDocumentoAdjunto INT AUTO_INCREMENT PRIMARY KEY,
  IdDocumento INT NOT NULL,
  Ruta VARCHAR(500) NULL,
  NombreArchivo VARCHAR(200) NULL
);

-- Files of an upload not yet tied to a document: grouped by the Guid, read and deleted by IdDocumentoAdjunto.
CREATE TABLE DocumentoAdjunto_Temp (
  IdDocumento_Temp CHAR(36) NOT NULL,
  Ruta VARCHAR(500) NULL,
  NombreArchivo VARCHAR(200) NULL,
  NombreInterno VARCHAR(200) NULL,
  IdDocumentoAdjunto INT NOT NULL
);

CREATE TABLE Solicitud (
  IdSolicitud INT AUTO_INCREMENT PRIMARY KEY,
  Fecha DATETIME NULL,
  IdUsuario INT NULL,
  IdTramite INT NULL,
  Descripcion VARCHAR(500) NULL,
  ArchivoAdjunto VARCHAR(500) NULL,
  Estado INT NULL,
  IdArchivo INT NULL,
  IdGerencia INT NULL,
  CodigoDocumento VARCHAR(100) NULL,
  UbicacionFisica VARCHAR(200) NULL,
  Numero VARCHAR(100) NULL,
  MotivoRechazo VARCHAR(500) NULL
);

CREATE TABLE Prestamo (
  IdPrestamo INT AUTO_INCREMENT PRIMARY KEY,
  IdDocumento INT NULL,
  IdSolicitud INT NULL,
  Fecha DATETIME NULL,
  IdUsuario INT NULL,
  Estado INT NULL,
  Observaciones VARCHAR(500) NULL
);

CREATE TABLE Asignacion (
  IdAsignacion INT AUTO_INCREMENT PRIMARY KEY,
  IdPrestamo INT NOT NULL,
  Fecha DATETIME NULL,
  IdUsuario INT NULL,
  Estado VARCHAR(50) NULL,
  IdUsuarioOrigen INT NULL,
  Comentario VARCHAR(500) NULL
);

-- One archived document with the names of its archive, department, area (of the archive's keeper),
-- state, document type and process type.
CREATE OR REPLACE VIEW vDocumentosArchivo AS
SELECT d.IdDocumento, d.IdDocumento_Temp, d.IdArchivo, m.Descripcion AS Archivo, d.IdGerencia, g.Descripcion AS Gerencia,
  u.IdArea, a.Descripcion AS Area, d.IdEmpresa, d.IdTramite, d.Descripcion, d.Numero, d.Estado, e.Descripcion AS EstadoDocumento,
  d.IdTipoDocumento, t.Descripcion AS TipoDocumento, d.IdTipoProceso, p.Descripcion AS TipoProceso, d.Anho, d.Fecha,
  d.UbicacionFisica, d.IdCartera, d.CodigoDocumento
FROM DocumentosArchivo d
LEFT JOIN MaeArchivo m ON m.IdArchivo = d.IdArchivo
LEFT JOIN Gerencia g ON g.IdGerencia = d.IdGerencia
LEFT JOIN Usuarios u ON u.IdUsuario = m.IdUsuario
LEFT JOIN Areas a ON a.IdArea = u.IdArea
LEFT JOIN Estados e ON e.Tipo = 'Documento' AND e.IdEstado = d.Estado
LEFT JOIN TipoDocumento t ON t.IdTipoDocumento = d.IdTipoDocumento
LEFT JOIN TipoProceso p ON p.IdTipoProceso = d.IdTipoProceso;

-- One loan with its document, archive, borrower, state and latest assignment.
CREATE OR REPLACE VIEW vPrestamo AS
SELECT p.IdPrestamo, p.IdDocumento, p.IdSolicitud, p.Fecha, p.IdUsuario, u.Nombre AS Usuario, u.IdArea, p.Estado,
  e.Descripcion AS EstadoPrestamo, p.Observaciones, d.Descripcion AS Documento, d.CodigoDocumento, d.IdGerencia,
  d.IdArchivo AS IDArchivo, m.Descripcion AS Archivo,
  (SELECT MAX(s.IdAsignacion) FROM Asignacion s WHERE s.IdPrestamo = p.IdPrestamo) AS IdAsignacion
FROM Prestamo p
LEFT JOIN Usuarios u ON u.IdUsuario = p.IdUsuario
LEFT JOIN Estados e ON e.Tipo = 'Prestamo' AND e.IdEstado = p.Estado
LEFT JOIN DocumentosArchivo d ON d.IdDocumento = p.IdDocumento
LEFT JOIN MaeArchivo m ON m.IdArchivo = d.IdArchivo;

-- One request with its applicant, archive and state.
CREATE OR REPLACE VIEW vSolicitud AS
SELECT s.IdSolicitud, s.Fecha, s.IdUsuario, u.Nombre AS Usuario, s.IdTramite, s.Descripcion, s.ArchivoAdjunto, s.Estado,
  e.Descripcion AS EstadoSolicitud, s.IdArchivo, m.Descripcion AS Archivo, m.IdUsuario AS IdUsuarioArchivo, s.IdGerencia,
  s.CodigoDocumento, s.UbicacionFisica, s.Numero, s.MotivoRechazo
FROM Solicitud s
LEFT JOIN Usuarios u ON u.IdUsuario = s.IdUsuario
LEFT JOIN Estados e ON e.Tipo = 'Solicitud' AND e.IdEstado = s.Estado
LEFT JOIN MaeArchivo m ON m.IdArchivo = s.IdArchivo;

-- One assignment with the users' names and the loan's document.
CREATE OR REPLACE VIEW vAsignacion AS
SELECT s.IdAsignacion, s.IdPrestamo, s.Fecha, s.IdUsuario, u.Nombre AS Usuario, s.Estado, s.IdUsuarioOrigen,
  o.Nombre AS UsuarioOrigen, s.Comentario, p.Documento, p.CodigoDocumento, p.Archivo
FROM Asignacion s
LEFT JOIN Usuarios u ON u.IdUsuario = s.IdUsuario
LEFT JOIN Usuarios o ON o.IdUsuario = s.IdUsuarioOrigen
LEFT JOIN vPrestamo p ON p.IdPrestamo = s.IdPrestamo;

DELIMITER //

CREATE OR REPLACE PROCEDURE SGCPDp_ListarEmpresa()
BEGIN
  SELECT IdEmpresa, Razon, Estado, Alias FROM Empresa ORDER BY IdEmpresa;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_TraerEmpresa(pIdEmpresa INT)
BEGIN
  SELECT IdEmpresa, Razon, Estado, Alias FROM Empresa WHERE IdEmpresa = pIdEmpresa;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_InsertarEmpresa(pRazon VARCHAR(200), pEstado BOOLEAN, pAlias VARCHAR(100))
BEGIN
  INSERT INTO Empresa (Razon, Estado, Alias) VALUES (pRazon, pEstado, pAlias);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ActualizarEmpresa(pIdEmpresa INT, pRazon VARCHAR(200), pEstado BOOLEAN, pAlias VARCHAR(100))
BEGIN
  UPDATE Empresa SET Razon = pRazon, Estado = pEstado, Alias = pAlias WHERE IdEmpresa = pIdEmpresa;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_EliminarEmpresa(pIdEmpresa INT)
BEGIN
  DELETE FROM Empresa WHERE IdEmpresa = pIdEmpresa;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ListarMaeArchivo()
BEGIN
  SELECT m.IdArchivo, m.Descripcion, m.IdUsuario, u.Nombre AS Usuario, m.IdGerencia, g.Descripcion AS Gerencia
  FROM MaeArchivo m
  LEFT JOIN Usuarios u ON u.IdUsuario = m.IdUsuario
  LEFT JOIN Gerencia g ON g.IdGerencia = m.IdGerencia
  ORDER BY m.IdArchivo;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ListarMaeArchivo2()
BEGIN
  CALL SGCPDp_ListarMaeArchivo();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_TraerMaeArchivo(pIdArchivo INT)
BEGIN
  SELECT m.IdArchivo, m.Descripcion, m.IdUsuario, u.Nombre AS Usuario, m.IdGerencia, g.Descripcion AS Gerencia
  FROM MaeArchivo m
  LEFT JOIN Usuarios u ON u.IdUsuario = m.IdUsuario
  LEFT JOIN Gerencia g ON g.IdGerencia = m.IdGerencia
  WHERE m.IdArchivo = pIdArchivo;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_InsertarMaeArchivo(pIdArchivo INT, pDescripcion VARCHAR(200), pIdUsuario INT, pIdGerencia INT)
BEGIN
  INSERT INTO MaeArchivo (Descripcion, IdUsuario, IdGerencia) VALUES (pDescripcion, pIdUsuario, pIdGerencia);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ActualizarMaeArchivo(pIdArchivo INT, pDescripcion VARCHAR(200), pIdUsuario INT, pIdGerencia INT)
BEGIN
  UPDATE MaeArchivo SET Descripcion = pDescripcion, IdUsuario = pIdUsuario, IdGerencia = pIdGerencia WHERE IdArchivo = pIdArchivo;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_EliminarMaeArchivo(pIdArchivo INT)
BEGIN
  DELETE FROM MaeArchivo WHERE IdArchivo = pIdArchivo;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ListarParametros()
BEGIN
  SELECT Id, Valor, Descripcion, Grupo, Habilitado FROM Parametros ORDER BY Id;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_TraerParametros(pId INT)
BEGIN
  SELECT Id, Valor, Descripcion, Grupo, Habilitado FROM Parametros WHERE Id = pId;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_InsertarParametros(pId INT, pValor VARCHAR(200), pDescripcion VARCHAR(200), pGrupo VARCHAR(100), pHabilitado BOOLEAN)
BEGIN
  INSERT INTO Parametros (Valor, Descripcion, Grupo, Habilitado) VALUES (pValor, pDescripcion, pGrupo, pHabilitado);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ActualizarParametros(pId INT, pValor VARCHAR(200), pDescripcion VARCHAR(200), pGrupo VARCHAR(100), pHabilitado BOOLEAN)
BEGIN
  UPDATE Parametros SET Valor = pValor, Descripcion = pDescripcion, Grupo = pGrupo, Habilitado = pHabilitado WHERE Id = pId;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_EliminarParametros(pId INT)
BEGIN
  DELETE FROM Parametros WHERE Id = pId;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ListarTipoProceso()
BEGIN
  SELECT IdTipoProceso, Descripcion FROM TipoProceso ORDER BY IdTipoProceso;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_TraerTipoProceso(pIdTipoProceso INT)
BEGIN
  SELECT IdTipoProceso, Descripcion FROM TipoProceso WHERE IdTipoProceso = pIdTipoProceso;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_InsertarTipoProceso(pIdTipoProceso INT, pDescripcion VARCHAR(200))
BEGIN
  INSERT INTO TipoProceso (Descripcion) VALUES (pDescripcion);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ActualizarTipoProceso(pIdTipoProceso INT, pDescripcion VARCHAR(200))
BEGIN
  UPDATE TipoProceso SET Descripcion = pDescripcion WHERE IdTipoProceso = pIdTipoProceso;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_EliminarTipoProceso(pIdTipoProceso INT)
BEGIN
  DELETE FROM TipoProceso WHERE IdTipoProceso = pIdTipoProceso;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ListarDocumentosArchivo()
BEGIN
  SELECT * FROM vDocumentosArchivo ORDER BY IdDocumento;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_TraerDocumentosArchivo(pIdDocumento INT)
BEGIN
  SELECT * FROM vDocumentosArchivo WHERE IdDocumento = pIdDocumento;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_TraerDocumentosArchivoxNumero(pNumero VARCHAR(100))
BEGIN
  SELECT * FROM vDocumentosArchivo WHERE Numero = pNumero;
END//

-- 0, an empty text and a NULL date filter nothing.
CREATE OR REPLACE PROCEDURE SGCPDp_ConsultaDocumentos(pIdArchivo INT, pIdGerencia INT, pIdArea INT, pDescripcion VARCHAR(500),
  pFechaInicio DATETIME, pFechaFin DATETIME, pIdTipoDocumento INT, pIdEstado INT, pIdTipoProceso INT, pAnho VARCHAR(4),
  pCodigoDocumento VARCHAR(100))
BEGIN
  SELECT * FROM vDocumentosArchivo
  WHERE (pIdArchivo = 0 OR IdArchivo = pIdArchivo)
    AND (pIdGerencia = 0 OR IdGerencia = pIdGerencia)
    AND (pIdArea = 0 OR IdArea = pIdArea)
    AND (IFNULL(pDescripcion, '') = '' OR Descripcion LIKE CONCAT('%', pDescripcion, '%'))
    AND (pFechaInicio IS NULL OR Fecha >= pFechaInicio)
    AND (pFechaFin IS NULL OR Fecha <= pFechaFin)
    AND (pIdTipoDocumento = 0 OR IdTipoDocumento = pIdTipoDocumento)
    AND (pIdEstado = 0 OR Estado = pIdEstado)
    AND (pIdTipoProceso = 0 OR IdTipoProceso = pIdTipoProceso)
    AND (IFNULL(pAnho, '') = '' OR Anho = pAnho)
    AND (IFNULL(pCodigoDocumento, '') = '' OR CodigoDocumento = pCodigoDocumento)
  ORDER BY IdDocumento;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_RevisarDocSTD(pIdTramite INT, pSumilla VARCHAR(500), pNumero VARCHAR(100), pFecha DATETIME)
BEGIN
  SELECT COUNT(*) FROM DocumentosArchivo
  WHERE IdTramite = pIdTramite AND Descripcion = pSumilla AND Numero = pNumero AND DATE(Fecha) = DATE(pFecha);
END//

CREATE OR REPLACE PROCEDURE SGCPDp_verificarDocGLC(pIdTramite INT)
BEGIN
  SELECT COUNT(*) FROM DocumentosArchivo WHERE IdTramite = pIdTramite;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_InsertarDocumentosArchivo(pIdDocumento_Temp CHAR(36), pIdArchivo INT, pIdGerencia INT, pIdEmpresa INT,
  pIdTramite INT, pDescripcion VARCHAR(500), pNumero VARCHAR(100), pEstado INT, pIdTipoDocumento INT, pIdTipoProceso INT,
  pAnho VARCHAR(4), pFecha DATETIME, pUbicacionFisica VARCHAR(200), pIdCartera INT, pCodigoDocumento VARCHAR(100))
BEGIN
  INSERT INTO DocumentosArchivo (IdDocumento_Temp, IdArchivo, IdGerencia, IdEmpresa, IdTramite, Descripcion, Numero, Estado,
    IdTipoDocumento, IdTipoProceso, Anho, Fecha, UbicacionFisica, IdCartera, CodigoDocumento)
  VALUES (pIdDocumento_Temp, pIdArchivo, pIdGerencia, pIdEmpresa, pIdTramite, pDescripcion, pNumero, pEstado,
    pIdTipoDocumento, pIdTipoProceso, pAnho, pFecha, pUbicacionFisica, pIdCartera, pCodigoDocumento);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ActualizarDocumentosArchivo(pIdDocumento INT, pIdDocumento_Temp CHAR(36), pIdArchivo INT, pIdGerencia INT,
  pIdEmpresa INT, pIdTramite INT, pDescripcion VARCHAR(500), pNumero VARCHAR(100), pEstado INT, pIdTipoDocumento INT, pIdTipoProceso INT,
  pAnho VARCHAR(4), pFecha DATETIME, pUbicacionFisica VARCHAR(200), pIdCartera INT, pCodigoDocumento VARCHAR(100))
BEGIN
  UPDATE DocumentosArchivo SET IdDocumento_Temp = pIdDocumento_Temp, IdArchivo = pIdArchivo, IdGerencia = pIdGerencia,
    IdEmpresa = pIdEmpresa, IdTramite = pIdTramite, Descripcion = pDescripcion, Numero = pNumero, Estado = pEstado,
    IdTipoDocumento = pIdTipoDocumento, IdTipoProceso = pIdTipoProceso, Anho = pAnho, Fecha = pFecha,
    UbicacionFisica = pUbicacionFisica, IdCartera = pIdCartera, CodigoDocumento = pCodigoDocumento
  WHERE IdDocumento = pIdDocumento;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_EliminarDocumentosArchivo(pIdDocumento INT)
BEGIN
  DELETE FROM DocumentosArchivo WHERE IdDocumento = pIdDocumento;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ListarDocumentoAdjunto()
BEGIN
  SELECT IdDocumentoAdjunto, IdDocumento, Ruta, NombreArchivo FROM DocumentoAdjunto ORDER BY IdDocumentoAdjunto;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_TraerDocumentoAdjunto(pIdDocumentoAdjunto INT)
BEGIN
  SELECT IdDocumentoAdjunto, IdDocumento, Ruta, NombreArchivo FROM DocumentoAdjunto WHERE IdDocumentoAdjunto = pIdDocumentoAdjunto;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_InsertarDocumentoAdjunto(pIdDocumentoAdjunto INT, pIdDocumento INT, pRuta VARCHAR(500), pNombreArchivo VARCHAR(200))
BEGIN
  INSERT INTO DocumentoAdjunto (IdDocumento, Ruta, NombreArchivo) VALUES (pIdDocumento, pRuta, pNombreArchivo);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ActualizarDocumentoAdjunto(pIdDocumentoAdjunto INT, pIdDocumento INT, pRuta VARCHAR(500), pNombreArchivo VARCHAR(200))
BEGIN
  UPDATE DocumentoAdjunto SET IdDocumento = pIdDocumento, Ruta = pRuta, NombreArchivo = pNombreArchivo
  WHERE IdDocumentoAdjunto = pIdDocumentoAdjunto;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_EliminarDocumentoAdjunto(pIdDocumentoAdjunto INT)
BEGIN
  DELETE FROM DocumentoAdjunto WHERE IdDocumentoAdjunto = pIdDocumentoAdjunto;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ListarTemp()
BEGIN
  SELECT IdDocumento_Temp, Ruta, NombreArchivo, NombreInterno, IdDocumentoAdjunto FROM DocumentoAdjunto_Temp ORDER BY IdDocumentoAdjunto;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_TraerTemp(pIdDocumentoAdjunto INT)
BEGIN
  SELECT IdDocumento_Temp, Ruta, NombreArchivo, NombreInterno, IdDocumentoAdjunto FROM DocumentoAdjunto_Temp
  WHERE IdDocumentoAdjunto = pIdDocumentoAdjunto;
END//

-- Returns the attachment id the temporary file is filed under.
CREATE OR REPLACE PROCEDURE SGCPDp_InsertarTemp(pIdDocumento_Temp CHAR(36), pRuta VARCHAR(500), pNombreArchivo VARCHAR(200),
  pNombreInterno VARCHAR(200), pIdDocumentoAdjunto INT)
BEGIN
  INSERT INTO DocumentoAdjunto_Temp (IdDocumento_Temp, Ruta, NombreArchivo, NombreInterno, IdDocumentoAdjunto)
  VALUES (pIdDocumento_Temp, pRuta, pNombreArchivo, pNombreInterno, pIdDocumentoAdjunto);
  SELECT pIdDocumentoAdjunto;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ActualizarTemp(pIdDocumento_Temp CHAR(36), pRuta VARCHAR(500), pNombreArchivo VARCHAR(200),
  pNombreInterno VARCHAR(200), pIdDocumentoAdjunto INT)
BEGIN
  UPDATE DocumentoAdjunto_Temp SET IdDocumento_Temp = pIdDocumento_Temp, Ruta = pRuta, NombreArchivo = pNombreArchivo,
    NombreInterno = pNombreInterno
  WHERE IdDocumentoAdjunto = pIdDocumentoAdjunto;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_EliminarTemp(pIdDocumentoAdjunto INT)
BEGIN
  DELETE FROM DocumentoAdjunto_Temp WHERE IdDocumentoAdjunto = pIdDocumentoAdjunto;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ListarSolicitud()
BEGIN
  SELECT * FROM vSolicitud ORDER BY IdSolicitud;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_TraerSolicitud(pIdSolicitud INT)
BEGIN
  SELECT * FROM vSolicitud WHERE IdSolicitud = pIdSolicitud;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_InsertarSolicitud(pIdSolicitud INT, pFecha DATETIME, pIdUsuario INT, pIdTramite INT,
  pDescripcion VARCHAR(500), pArchivoAdjunto VARCHAR(500), pEstado INT, pIdArchivo INT, pIdGerencia INT,
  pCodigoDocumento VARCHAR(100), pUbicacionFisica VARCHAR(200))
BEGIN
  INSERT INTO Solicitud (Fecha, IdUsuario, IdTramite, Descripcion, ArchivoAdjunto, Estado, IdArchivo, IdGerencia, CodigoDocumento, UbicacionFisica)
  VALUES (pFecha, pIdUsuario, pIdTramite, pDescripcion, pArchivoAdjunto, pEstado, pIdArchivo, pIdGerencia, pCodigoDocumento, pUbicacionFisica);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ActualizarSolicitud(pIdSolicitud INT, pFecha DATETIME, pIdUsuario INT, pIdTramite INT,
  pDescripcion VARCHAR(500), pArchivoAdjunto VARCHAR(500), pEstado INT, pNumero VARCHAR(100), pIdArchivo INT, pMotivo VARCHAR(500))
BEGIN
  UPDATE Solicitud SET Fecha = pFecha, IdUsuario = pIdUsuario, IdTramite = pIdTramite, Descripcion = pDescripcion,
    ArchivoAdjunto = pArchivoAdjunto, Estado = pEstado, Numero = pNumero, IdArchivo = pIdArchivo, MotivoRechazo = pMotivo
  WHERE IdSolicitud = pIdSolicitud;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_EliminarSolicitud(pIdSolicitud INT)
BEGIN
  DELETE FROM Solicitud WHERE IdSolicitud = pIdSolicitud;
  SELECT ROW_COUNT();
END//

-- A NULL date is an open bound; 0 filters nothing.
CREATE OR REPLACE PROCEDURE SGCPDp_ConsultaSolicitudes(pIdSolicitante INT, pFechaInicio DATETIME, pFechaFin DATETIME, pIdArchivo INT, pIdEstado INT)
BEGIN
  SELECT * FROM vSolicitud
  WHERE (pIdSolicitante = 0 OR IdUsuario = pIdSolicitante)
    AND (pFechaInicio IS NULL OR Fecha >= pFechaInicio)
    AND (pFechaFin IS NULL OR Fecha <= pFechaFin)
    AND (pIdArchivo = 0 OR IdArchivo = pIdArchivo)
    AND (pIdEstado = 0 OR Estado = pIdEstado)
  ORDER BY IdSolicitud;
END//

-- The requests in that state on the archives the user keeps; 0 filters nothing.
CREATE OR REPLACE PROCEDURE SGCPDp_ListarSolicitudParaAtender(pIdEstado INT, pIdUsuario INT, pIdArchivo INT)
BEGIN
  SELECT * FROM vSolicitud
  WHERE (pIdEstado = 0 OR Estado = pIdEstado)
    AND (pIdUsuario = 0 OR IdUsuarioArchivo = pIdUsuario)
    AND (pIdArchivo = 0 OR IdArchivo = pIdArchivo)
  ORDER BY Fecha, IdSolicitud;
END//

-- Case files: archived documents by department, document type and portfolio, the debtor in the summary
-- and the bill in the number; 0 and an empty text filter nothing.
CREATE OR REPLACE PROCEDURE SGCPDp_BuscarExpedientesGLC(pIdGerencia INT, pIdTipoDocumento INT, pIdCartera INT, pDeudor VARCHAR(500), pLetra VARCHAR(100))
BEGIN
  SELECT * FROM vDocumentosArchivo
  WHERE (pIdGerencia = 0 OR IdGerencia = pIdGerencia)
    AND (pIdTipoDocumento = 0 OR IdTipoDocumento = pIdTipoDocumento)
    AND (pIdCartera = 0 OR IdCartera = pIdCartera)
    AND (IFNULL(pDeudor, '') = '' OR Descripcion LIKE CONCAT('%', pDeudor, '%'))
    AND (IFNULL(pLetra, '') = '' OR Numero LIKE CONCAT('%', pLetra, '%'))
  ORDER BY IdDocumento;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ListarPrestamo()
BEGIN
  SELECT * FROM vPrestamo ORDER BY IdPrestamo;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_TraerPrestamo(pIdPrestamo INT)
BEGIN
  SELECT * FROM vPrestamo WHERE IdPrestamo = pIdPrestamo;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_InsertarPrestamo(pIdPrestamo INT, pIdDocumento INT, pIdSolicitud INT, pFecha DATETIME, pIdUsuario INT,
  pEstado INT, pObservaciones VARCHAR(500))
BEGIN
  INSERT INTO Prestamo (IdDocumento, IdSolicitud, Fecha, IdUsuario, Estado, Observaciones)
  VALUES (pIdDocumento, pIdSolicitud, pFecha, pIdUsuario, pEstado, pObservaciones);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ActualizarPrestamo(pIdPrestamo INT, pIdDocumento INT, pIdSolicitud INT, pFecha DATETIME, pIdUsuario INT,
  pEstado INT, pObservaciones VARCHAR(500))
BEGIN
  UPDATE Prestamo SET IdDocumento = pIdDocumento, IdSolicitud = pIdSolicitud, Fecha = pFecha, IdUsuario = pIdUsuario,
    Estado = pEstado, Observaciones = pObservaciones
  WHERE IdPrestamo = pIdPrestamo;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_EliminarPrestamo(pIdPrestamo INT)
BEGIN
  DELETE FROM Prestamo WHERE IdPrestamo = pIdPrestamo;
  SELECT ROW_COUNT();
END//

-- A NULL date is an open bound; 0 and an empty text filter nothing.
CREATE OR REPLACE PROCEDURE SGCPDp_ConsultarPrestamos(pIdGerencia INT, pIdArea INT, pFechaInicio DATETIME, pFechaFin DATETIME,
  pIdUsuario INT, pIdEstado INT, pCodigoDocumento VARCHAR(100), pDocumento VARCHAR(500))
BEGIN
  SELECT * FROM vPrestamo
  WHERE (pIdGerencia = 0 OR IdGerencia = pIdGerencia)
    AND (pIdArea = 0 OR IdArea = pIdArea)
    AND (pFechaInicio IS NULL OR Fecha >= pFechaInicio)
    AND (pFechaFin IS NULL OR Fecha <= pFechaFin)
    AND (pIdUsuario = 0 OR IdUsuario = pIdUsuario)
    AND (pIdEstado = 0 OR Estado = pIdEstado)
    AND (IFNULL(pCodigoDocumento, '') = '' OR CodigoDocumento = pCodigoDocumento)
    AND (IFNULL(pDocumento, '') = '' OR Documento LIKE CONCAT('%', pDocumento, '%'))
  ORDER BY IdPrestamo;
END//

-- Loans still out (state 1), by archive, borrower, the borrower's area, department and document code.
CREATE OR REPLACE PROCEDURE SGCPDp_ListarPrestamosXCerrar(pIdArchivo INT, pIdUsuario INT, pIdArea INT, pIdGerencia INT, pCodigoDocumento VARCHAR(100))
BEGIN
  SELECT * FROM vPrestamo
  WHERE Estado = 1
    AND (pIdArchivo = 0 OR IDArchivo = pIdArchivo)
    AND (pIdUsuario = 0 OR IdUsuario = pIdUsuario)
    AND (pIdArea = 0 OR IdArea = pIdArea)
    AND (pIdGerencia = 0 OR IdGerencia = pIdGerencia)
    AND (IFNULL(pCodigoDocumento, '') = '' OR CodigoDocumento = pCodigoDocumento)
  ORDER BY IdPrestamo;
END//

-- As SGCPDp_ListarPrestamosXCerrar, further narrowed to the loans whose latest assignment is in state pIdEstado.
CREATE OR REPLACE PROCEDURE SGCPDp_ListarPrestamosXCerrar2(pIdArchivo INT, pIdUsuario INT, pIdArea INT, pIdGerencia INT,
  pCodigoDocumento VARCHAR(100), pIdEstado VARCHAR(50))
BEGIN
  SELECT p.*, a.Estado AS EstadoAsignacion FROM vPrestamo p LEFT JOIN Asignacion a ON a.IdAsignacion = p.IdAsignacion
  WHERE p.Estado = 1
    AND (pIdArchivo = 0 OR p.IDArchivo = pIdArchivo)
    AND (pIdUsuario = 0 OR p.IdUsuario = pIdUsuario)
    AND (pIdArea = 0 OR p.IdArea = pIdArea)
    AND (pIdGerencia = 0 OR p.IdGerencia = pIdGerencia)
    AND (IFNULL(pCodigoDocumento, '') = '' OR p.CodigoDocumento = pCodigoDocumento)
    AND (IFNULL(pIdEstado, '') IN ('', '0') OR a.Estado = pIdEstado)
  ORDER BY p.IdPrestamo;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ListarAsignacion()
BEGIN
  SELECT * FROM vAsignacion ORDER BY IdAsignacion;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_TraerAsignacion(pIdAsignacion INT)
BEGIN
  SELECT * FROM vAsignacion WHERE IdAsignacion = pIdAsignacion;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ConsultarAsignaciones(pIdPrestamo INT)
BEGIN
  SELECT * FROM vAsignacion WHERE IdPrestamo = pIdPrestamo ORDER BY Fecha, IdAsignacion;
END//

-- The user's assignments whose document, code or comment holds the word; an empty word filters nothing.
CREATE OR REPLACE PROCEDURE SGCPDp_ListarAsignacion2(pIdUsuario INT, pPalabra VARCHAR(200))
BEGIN
  SELECT * FROM vAsignacion
  WHERE IdUsuario = pIdUsuario
    AND (IFNULL(pPalabra, '') = '' OR Documento LIKE CONCAT('%', pPalabra, '%')
      OR CodigoDocumento LIKE CONCAT('%', pPalabra, '%') OR Comentario LIKE CONCAT('%', pPalabra, '%'))
  ORDER BY IdAsignacion;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_InsertarAsignacion(pIdAsignacion INT, pIdPrestamo INT, pFecha DATETIME, pIdUsuario INT,
  pEstado VARCHAR(50), pIdUsuarioOrigen INT, pComentario VARCHAR(500))
BEGIN
  INSERT INTO Asignacion (IdPrestamo, Fecha, IdUsuario, Estado, IdUsuarioOrigen, Comentario)
  VALUES (pIdPrestamo, pFecha, pIdUsuario, pEstado, pIdUsuarioOrigen, pComentario);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ActualizarAsignacion(pIdAsignacion INT, pIdPrestamo INT, pFecha DATETIME, pIdUsuario INT, pEstado VARCHAR(50))
BEGIN
  UPDATE Asignacion SET IdPrestamo = pIdPrestamo, Fecha = pFecha, IdUsuario = pIdUsuario, Estado = pEstado
  WHERE IdAsignacion = pIdAsignacion;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_EliminarAsignacion(pIdAsignacion INT)
BEGIN
  DELETE FROM Asignacion WHERE IdAsignacion = pIdAsignacion;
  SELECT ROW_COUNT();
END//

DELIMITER ;
