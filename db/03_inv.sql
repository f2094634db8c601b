-- Box inventory (Caltavan.Inv.DAO): funds, sections, series, boxes (InventarioCabecera) and their items
-- (InventarioDetalle), the bulk upload staging table and box movements. In the SP_ procedures @pTipo 1
-- inserts (returns the new id), 2 updates and 3 deletes (return the rows changed).
DROP TABLE IF EXISTS FondoDocumental, Seccion, SubSeccion, Serie, SubSerie, InventarioCabecera, InventarioDetalle,
  InventarioCarga, MovimientoCabecera, MovimientoDetalle;

CREATE TABLE FondoDocumental (
  IdFondoDoc INT AUTO_INCREMENT PRIMARY KEY,
  Descripcion VARCHAR(200) NOT NULL
);

CREATE TABLE Seccion (
  IdSeccion INT AUTO_INCREMENT PRIMARY KEY,
  Descripcion VARCHAR(200) NOT NULL
);

CREATE TABLE SubSeccion (
  IdSubSeccion INT AUTO_INCREMENT PRIMARY KEY,
  Descripcion VARCHAR(200) NOT NULL,
  IdSeccion INT NULL
);

CREATE TABLE Serie (
  IdSerie INT AUTO_INCREMENT PRIMARY KEY,
  Descripcion VARCHAR(200) NOT NULL,
  Estado BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE SubSerie (
  IdSubSerie INT AUTO_INCREMENT PRIMARY KEY,
  Descripcion VARCHAR(200) NOT NULL,
  Estado BOOLEAN NOT NULL DEFAULT 1,
  IdSerie INT NULL
);

CREATE TABLE InventarioCabecera (
  IdUnidad INT AUTO_INCREMENT PRIMARY KEY,
  IdArchivo INT NULL,
  NumeroUC VARCHAR(50) NOT NULL,
  Ubicacion VARCHAR(200) NULL,
  PrecintoActual VARCHAR(50) NULL,
  IdFondoDoc INT NULL,
  IdSeccion INT NULL,
  IdSubSeccion INT NULL,
  NumeroPaquetes INT NULL,
  CodigoBarra VARCHAR(50) NULL,
  Estado BOOLEAN NOT NULL DEFAULT 1,
  FechaCrea DATETIME NULL,
  IdUsuarioCrea INT NULL,
  FechaModifica DATETIME NULL,
  IdUsuarioModifica INT NULL
);

CREATE TABLE InventarioDetalle (
  IdContenido INT AUTO_INCREMENT PRIMARY KEY,
  IdUnidad INT NOT NULL,
  IdSerie INT NULL,
  IdSubSerie INT NULL,
  Descripcion VARCHAR(500) NULL,
  Valor VARCHAR(50) NULL,
  NroRegistro INT NULL,
  NroFolios INT NULL,
  FechaExtrema_Inicio INT NULL,
  FechaExtrema_Fin INT NULL,
  PeriodoRetencion INT NULL,
  NivelArchivo INT NULL,
  Observaciones VARCHAR(500) NULL,
  Estado INT NULL,
  PiezaDoc VARCHAR(100) NULL
);

-- One row of a bulk upload: the box fields repeated on each of its items.
CREATE TABLE InventarioCarga (
  IdCarga INT AUTO_INCREMENT PRIMARY KEY,
  IdArchivo INT NULL,
  NumeroUC VARCHAR(50) NOT NULL,
  Ubicacion VARCHAR(200) NULL,
  PrecintoActual VARCHAR(50) NULL,
  IdFondoDoc INT NULL,
  IdSeccion INT NULL,
  IdSubSeccion INT NULL,
  NumeroPaquetes INT NULL,
  IdSerie INT NULL,
  IdSubSerie INT NULL,
  PiezaDoc VARCHAR(100) NULL,
  Descripcion VARCHAR(500) NULL,
  Valor VARCHAR(50) NULL,
  NroRegistro INT NULL,
  NroFolios INT NULL,
  FechaExtrema_Inicio INT NULL,
  FechaExtrema_Fin INT NULL,
  PeriodoRetencion INT NULL,
  NivelArchivo INT NULL,
  Observaciones VARCHAR(500) NULL,
  Estado INT NULL,
  FechaCarga DATETIME NULL,
  IdUsuario INT NULL
);

CREATE TABLE MovimientoCabecera (
  IdMov INT AUTO_INCREMENT PRIMARY KEY,
  IdUnidad INT NULL,
  FechaRegistro DATETIME NULL,
  NumeroUC VARCHAR(50) NULL,
  PrecintoActual VARCHAR(50) NULL,
  PrecintoAnterior VARCHAR(50) NULL,
  IdUsuarioCrea INT NULL,
  IdUsuarioModifica INT NULL,
  FechaModifica DATETIME NULL,
  Estado INT NULL
);

CREATE TABLE MovimientoDetalle (
  IdMovDetalle INT AUTO_INCREMENT PRIMARY KEY,
  IdMov INT NOT NULL,
  FechaRegistro DATETIME NULL,
  TipoMovimiento INT NULL,
  IdContenido INT NULL
);

-- A box with the names of its archive, fund, section, subsection and users.
CREATE OR REPLACE VIEW vInventarioCabecera AS
SELECT c.IdUnidad, c.IdArchivo, m.Descripcion AS Archivo, c.NumeroUC, c.Ubicacion, c.PrecintoActual, c.IdFondoDoc,
  f.Descripcion AS FondoDoc, c.IdSeccion, s.Descripcion AS Seccion, c.IdSubSeccion, ss.Descripcion AS SubSeccion,
  c.NumeroPaquetes, c.CodigoBarra, c.Estado, c.FechaCrea, c.IdUsuarioCrea, uc.Nombre AS UsuarioCrea, c.FechaModifica,
  c.IdUsuarioModifica, um.Nombre AS UsuarioModifica
FROM InventarioCabecera c
LEFT JOIN MaeArchivo m ON m.IdArchivo = c.IdArchivo
LEFT JOIN FondoDocumental f ON f.IdFondoDoc = c.IdFondoDoc
LEFT JOIN Seccion s ON s.IdSeccion = c.IdSeccion
LEFT JOIN SubSeccion ss ON ss.IdSubSeccion = c.IdSubSeccion
LEFT JOIN Usuarios uc ON uc.IdUsuario = c.IdUsuarioCrea
LEFT JOIN Usuarios um ON um.IdUsuario = c.IdUsuarioModifica;

-- An item with the names of its series and subseries; the texts of its value, archive level and state
-- are the parameters (Parametros) of the groups VALOR, NIVEL_ARCHIVO and ESTADO_CONTENIDO.
CREATE OR REPLACE VIEW vInventarioDetalle AS
SELECT d.IdContenido, d.IdUnidad, d.IdSerie, se.Descripcion AS Serie, d.IdSubSerie, sse.Descripcion AS SubSerie, d.Descripcion,
  d.Valor, pv.Descripcion AS StrValor, d.NroRegistro, d.NroFolios, d.FechaExtrema_Inicio, d.FechaExtrema_Fin,
  d.PeriodoRetencion, d.NivelArchivo, pn.Descripcion AS StrNivelArchivo, d.Observaciones, d.Estado, pe.Descripcion AS StrEstado,
  d.PiezaDoc
FROM InventarioDetalle d
LEFT JOIN Serie se ON se.IdSerie = d.IdSerie
LEFT JOIN SubSerie sse ON sse.IdSubSerie = d.IdSubSerie
LEFT JOIN Parametros pv ON pv.Grupo = 'VALOR' AND pv.Valor = d.Valor
LEFT JOIN Parametros pn ON pn.Grupo = 'NIVEL_ARCHIVO' AND pn.Valor = CAST(d.NivelArchivo AS CHAR)
LEFT JOIN Parametros pe ON pe.Grupo = 'ESTADO_CONTENIDO' AND pe.Valor = CAST(d.Estado AS CHAR);

CREATE OR REPLACE VIEW vMovimientoCabecera AS
SELECT m.IdMov, m.IdUnidad, m.FechaRegistro, m.NumeroUC, m.PrecintoActual, m.PrecintoAnterior, m.IdUsuarioCrea,
  uc.Nombre AS UsuarioCrea, m.IdUsuarioModifica, um.Nombre AS UsuarioModifica, m.FechaModifica, m.Estado
FROM MovimientoCabecera m
LEFT JOIN Usuarios uc ON uc.IdUsuario = m.IdUsuarioCrea
LEFT JOIN Usuarios um ON um.IdUsuario = m.IdUsuarioModifica;

DELIMITER //

CREATE OR REPLACE PROCEDURE SP_FONDODOCUMENTAL(pTipo INT, pIdFondoDoc INT, pDescripcion VARCHAR(200))
BEGIN
  CASE pTipo
    WHEN 1 THEN INSERT INTO FondoDocumental (Descripcion) VALUES (pDescripcion); SELECT LAST_INSERT_ID();
    WHEN 2 THEN UPDATE FondoDocumental SET Descripcion = pDescripcion WHERE IdFondoDoc = pIdFondoDoc; SELECT ROW_COUNT();
    ELSE DELETE FROM FondoDocumental WHERE IdFondoDoc = pIdFondoDoc; SELECT ROW_COUNT();
  END CASE;
END//

CREATE OR REPLACE PROCEDURE SP_FONDODOCUMENTAL_LIST()
BEGIN
  SELECT IdFondoDoc, Descripcion FROM FondoDocumental ORDER BY Descripcion;
END//

CREATE OR REPLACE PROCEDURE SP_FONDODOCUMENTAL_GET(pIdFondoDoc INT)
BEGIN
  SELECT IdFondoDoc, Descripcion FROM FondoDocumental WHERE IdFondoDoc = pIdFondoDoc;
END//

CREATE OR REPLACE PROCEDURE SP_SUBSECCIONES(pTipo INT, pIdSubSeccion INT, pDescripcion VARCHAR(200), pIdSeccion INT)
BEGIN
  CASE pTipo
    WHEN 1 THEN INSERT INTO SubSeccion (Descripcion, IdSeccion) VALUES (pDescripcion, pIdSeccion); SELECT LAST_INSERT_ID();
    WHEN 2 THEN UPDATE SubSeccion SET Descripcion = pDescripcion, IdSeccion = pIdSeccion WHERE IdSubSeccion = pIdSubSeccion; SELECT ROW_COUNT();
    ELSE DELETE FROM SubSeccion WHERE IdSubSeccion = pIdSubSeccion; SELECT ROW_COUNT();
  END CASE;
END//

CREATE OR REPLACE PROCEDURE SP_SUBSECCIONES_LIST()
BEGIN
  SELECT ss.IdSubSeccion, ss.Descripcion, ss.IdSeccion, s.Descripcion AS Seccion
  FROM SubSeccion ss LEFT JOIN Seccion s ON s.IdSeccion = ss.IdSeccion
  ORDER BY ss.IdSubSeccion;
END//

CREATE OR REPLACE PROCEDURE SP_INVENTARIO_CABECERA(pTipo INT, pIdUnidad INT, pIdArchivo INT, pNumeroUC VARCHAR(50), pUbicacion VARCHAR(200),
  pPrecintoActual VARCHAR(50), pIdFondoDoc INT, pIdSeccion INT, pIdSubSeccion INT, pNumeroPaquetes INT, pCodigoBarra VARCHAR(50),
  pEstado BOOLEAN, pFechaCrea DATETIME, pIdUsuarioCrea INT, pFechaModifica DATETIME, pIdUsuarioModifica INT)
BEGIN
  CASE pTipo
    WHEN 1 THEN
      INSERT INTO InventarioCabecera (IdArchivo, NumeroUC, Ubicacion, PrecintoActual, IdFondoDoc, IdSeccion, IdSubSeccion, NumeroPaquetes,
        CodigoBarra, Estado, FechaCrea, IdUsuarioCrea)
      VALUES (pIdArchivo, pNumeroUC, pUbicacion, pPrecintoActual, pIdFondoDoc, pIdSeccion, pIdSubSeccion, pNumeroPaquetes,
        pCodigoBarra, pEstado, pFechaCrea, pIdUsuarioCrea);
      SELECT LAST_INSERT_ID();
    WHEN 2 THEN
      UPDATE InventarioCabecera SET IdArchivo = pIdArchivo, NumeroUC = pNumeroUC, Ubicacion = pUbicacion, PrecintoActual = pPrecintoActual,
        IdFondoDoc = pIdFondoDoc, IdSeccion = pIdSeccion, IdSubSeccion = pIdSubSeccion, NumeroPaquetes = pNumeroPaquetes,
        CodigoBarra = pCodigoBarra, Estado = pEstado, FechaModifica = pFechaModifica, IdUsuarioModifica = pIdUsuarioModifica
      WHERE IdUnidad = pIdUnidad;
      SELECT ROW_COUNT();
    ELSE DELETE FROM InventarioCabecera WHERE IdUnidad = pIdUnidad; SELECT ROW_COUNT();
  END CASE;
END//

CREATE OR REPLACE PROCEDURE SP_INVENTARIO_CABECERA_LIST()
BEGIN
  SELECT * FROM vInventarioCabecera ORDER BY IdUnidad;
END//

-- The box filters shared by the searches and reports: an empty text or a 0 id is no filter; a series or
-- subseries selects the boxes holding an item of it.
CREATE OR REPLACE FUNCTION fn_InventarioFiltro(pIdUnidad INT, pNumeroUC VARCHAR(50), pIdFondoDoc INT, pIdSeccion INT,
  pIdSerie INT, pIdSubSerie INT) RETURNS BOOLEAN READS SQL DATA
BEGIN
  RETURN EXISTS (SELECT 1 FROM InventarioCabecera c WHERE c.IdUnidad = pIdUnidad
      AND (IFNULL(pNumeroUC, '') = '' OR c.NumeroUC = pNumeroUC)
      AND (pIdFondoDoc = 0 OR c.IdFondoDoc = pIdFondoDoc)
      AND (pIdSeccion = 0 OR c.IdSeccion = pIdSeccion))
    AND (pIdSerie = 0 OR EXISTS (SELECT 1 FROM InventarioDetalle d WHERE d.IdUnidad = pIdUnidad AND d.IdSerie = pIdSerie))
    AND (pIdSubSerie = 0 OR EXISTS (SELECT 1 FROM InventarioDetalle d WHERE d.IdUnidad = pIdUnidad AND d.IdSubSerie = pIdSubSerie));
END//

CREATE OR REPLACE PROCEDURE SP_INVENTARIO_CABECERA_FILTER(pNumeroUC VARCHAR(50), pIdFondoDoc INT, pIdSeccion INT, pIdSerie INT, pIdSubSerie INT)
BEGIN
  SELECT * FROM vInventarioCabecera
  WHERE fn_InventarioFiltro(IdUnidad, pNumeroUC, pIdFondoDoc, pIdSeccion, pIdSerie, pIdSubSerie)
  ORDER BY IdUnidad;
END//

-- The boxes to move: also by barcode, and by an item's document piece and registry number.
CREATE OR REPLACE PROCEDURE SP_INVENTARIO_CABECERA_FILTER_MOV(pNumeroUC VARCHAR(50), pCodigoBarras VARCHAR(50), pIdFondoDoc INT,
  pIdSeccion INT, pIdSerie INT, pIdSubSerie INT, pPiezaDoc VARCHAR(100), pNroRegistro INT)
BEGIN
  SELECT * FROM vInventarioCabecera c
  WHERE fn_InventarioFiltro(c.IdUnidad, pNumeroUC, pIdFondoDoc, pIdSeccion, pIdSerie, pIdSubSerie)
    AND (IFNULL(pCodigoBarras, '') = '' OR c.CodigoBarra = pCodigoBarras)
    AND (IFNULL(pPiezaDoc, '') = '' OR EXISTS (SELECT 1 FROM InventarioDetalle d WHERE d.IdUnidad = c.IdUnidad AND d.PiezaDoc LIKE CONCAT('%', pPiezaDoc, '%')))
    AND (pNroRegistro = 0 OR EXISTS (SELECT 1 FROM InventarioDetalle d WHERE d.IdUnidad = c.IdUnidad AND d.NroRegistro = pNroRegistro))
  ORDER BY c.IdUnidad;
END//

-- Inventory report: the filtered boxes with how many items each holds.
CREATE OR REPLACE PROCEDURE SP_INVENTARIO_CABECERA_REPORT(pNumeroUC VARCHAR(50), pIdFondoDoc INT, pIdSeccion INT, pIdSerie INT, pIdSubSerie INT)
BEGIN
  SELECT c.*, (SELECT COUNT(*) FROM InventarioDetalle d WHERE d.IdUnidad = c.IdUnidad) AS NumeroContenidos
  FROM vInventarioCabecera c
  WHERE fn_InventarioFiltro(c.IdUnidad, pNumeroUC, pIdFondoDoc, pIdSeccion, pIdSerie, pIdSubSerie)
  ORDER BY c.NumeroUC, c.IdUnidad;
END//

-- Content report: the items of the filtered boxes, of that series and subseries when given.
CREATE OR REPLACE PROCEDURE SP_INVENTARIO_CABECERA_REPORT2(pNumeroUC VARCHAR(50), pIdFondoDoc INT, pIdSeccion INT, pIdSerie INT, pIdSubSerie INT)
BEGIN
  SELECT c.NumeroUC, c.Archivo, c.Ubicacion, c.PrecintoActual, c.FondoDoc, c.Seccion, c.SubSeccion, d.*
  FROM vInventarioDetalle d JOIN vInventarioCabecera c ON c.IdUnidad = d.IdUnidad
  WHERE fn_InventarioFiltro(c.IdUnidad, pNumeroUC, pIdFondoDoc, pIdSeccion, 0, 0)
    AND (pIdSerie = 0 OR d.IdSerie = pIdSerie)
    AND (pIdSubSerie = 0 OR d.IdSubSerie = pIdSubSerie)
  ORDER BY c.NumeroUC, d.IdContenido;
END//

-- One box and its items.
CREATE OR REPLACE PROCEDURE SP_INVENTARIO_CABECERA_REPORT3(pIdUnidad INT)
BEGIN
  SELECT c.NumeroUC, c.Archivo, c.Ubicacion, c.PrecintoActual, c.FondoDoc, c.Seccion, c.SubSeccion, c.CodigoBarra, d.*
  FROM vInventarioCabecera c LEFT JOIN vInventarioDetalle d ON d.IdUnidad = c.IdUnidad
  WHERE c.IdUnidad = pIdUnidad
  ORDER BY d.IdContenido;
END//

CREATE OR REPLACE PROCEDURE SP_INVENTARIO_CABECERA_CODBAR(pIdUnidad INT)
BEGIN
  SELECT IdUnidad, NumeroUC, CodigoBarra, Archivo, FondoDoc, Seccion, SubSeccion, Ubicacion
  FROM vInventarioCabecera WHERE IdUnidad = pIdUnidad;
END//

CREATE OR REPLACE PROCEDURE SP_INVENTARIO_CABECERA_CODBAR_LIST(pNumeroUC VARCHAR(50), pIdFondoDoc INT, pIdSeccion INT, pIdSerie INT, pIdSubSerie INT)
BEGIN
  SELECT IdUnidad, NumeroUC, CodigoBarra, Archivo, FondoDoc, Seccion, SubSeccion, Ubicacion
  FROM vInventarioCabecera
  WHERE fn_InventarioFiltro(IdUnidad, pNumeroUC, pIdFondoDoc, pIdSeccion, pIdSerie, pIdSubSerie)
  ORDER BY NumeroUC, IdUnidad;
END//

CREATE OR REPLACE PROCEDURE SP_INVENTARIO_DETALLE(pTipo INT, pIdContenido INT, pIdUnidad INT, pIdSerie INT, pIdSubSerie INT,
  pDescripcion VARCHAR(500), pValor VARCHAR(50), pNroRegistro INT, pNroFolios INT, pFechaExtrema_Inicio INT, pFechaExtrema_Fin INT,
  pPeriodoRetencion INT, pNivelArchivo INT, pObservaciones VARCHAR(500), pEstado INT, pPiezaDoc VARCHAR(100))
BEGIN
  CASE pTipo
    WHEN 1 THEN
      INSERT INTO InventarioDetalle (IdUnidad, IdSerie, IdSubSerie, Descripcion, Valor, NroRegistro, NroFolios, FechaExtrema_Inicio,
        FechaExtrema_Fin, PeriodoRetencion, NivelArchivo, Observaciones, Estado, PiezaDoc)
      VALUES (pIdUnidad, pIdSerie, pIdSubSerie, pDescripcion, pValor, pNroRegistro, pNroFolios, pFechaExtrema_Inicio,
        pFechaExtrema_Fin, pPeriodoRetencion, pNivelArchivo, pObservaciones, pEstado, pPiezaDoc);
      SELECT LAST_INSERT_ID();
    WHEN 2 THEN
      UPDATE InventarioDetalle SET IdUnidad = pIdUnidad, IdSerie = pIdSerie, IdSubSerie = pIdSubSerie, Descripcion = pDescripcion,
        Valor = pValor, NroRegistro = pNroRegistro, NroFolios = pNroFolios, FechaExtrema_Inicio = pFechaExtrema_Inicio,
        FechaExtrema_Fin = pFechaExtrema_Fin, PeriodoRetencion = pPeriodoRetencion, NivelArchivo = pNivelArchivo,
        Observaciones = pObservaciones, Estado = pEstado, PiezaDoc = pPiezaDoc
      WHERE IdContenido = pIdContenido;
      SELECT ROW_COUNT();
    ELSE DELETE FROM InventarioDetalle WHERE IdContenido = pIdContenido; SELECT ROW_COUNT();
  END CASE;
END//

CREATE OR REPLACE PROCEDURE SP_INVENTARIO_DETALLE_LIST()
BEGIN
  SELECT * FROM vInventarioDetalle ORDER BY IdContenido;
END//

CREATE OR REPLACE PROCEDURE SP_INVENTARIO_CARGA(pIdArchivo INT, pNumeroUC VARCHAR(50), pUbicacion VARCHAR(200), pPrecintoActual VARCHAR(50),
  pIdFondoDoc INT, pIdSeccion INT, pIdSubSeccion INT, pNumeroPaquetes INT, pIdSerie INT, pIdSubSerie INT, pPiezaDoc VARCHAR(100),
  pDescripcion VARCHAR(500), pValor VARCHAR(50), pNroRegistro INT, pNroFolios INT, pFechaExtrema_Inicio INT, pFechaExtrema_Fin INT,
  pPeriodoRetencion INT, pNivelArchivo INT, pObservaciones VARCHAR(500), pEstado INT, pFechaCarga DATETIME, pIdUsuario INT)
BEGIN
  INSERT INTO InventarioCarga (IdArchivo, NumeroUC, Ubicacion, PrecintoActual, IdFondoDoc, IdSeccion, IdSubSeccion, NumeroPaquetes,
    IdSerie, IdSubSerie, PiezaDoc, Descripcion, Valor, NroRegistro, NroFolios, FechaExtrema_Inicio, FechaExtrema_Fin,
    PeriodoRetencion, NivelArchivo, Observaciones, Estado, FechaCarga, IdUsuario)
  VALUES (pIdArchivo, pNumeroUC, pUbicacion, pPrecintoActual, pIdFondoDoc, pIdSeccion, pIdSubSeccion, pNumeroPaquetes,
    pIdSerie, pIdSubSerie, pPiezaDoc, pDescripcion, pValor, pNroRegistro, pNroFolios, pFechaExtrema_Inicio, pFechaExtrema_Fin,
    pPeriodoRetencion, pNivelArchivo, pObservaciones, pEstado, pFechaCarga, pIdUsuario);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SP_INVENTARIO_CARGA_DELETE()
BEGIN
  DELETE FROM InventarioCarga;
  SELECT ROW_COUNT();
END//

-- One box per archive and box number (the first staged row of the box gives its fields; a box that
-- already exists is reused) and one item per staged row; returns the number of items imported.
CREATE OR REPLACE PROCEDURE SP_INVENTARIO_CARGA_IMPORT()
BEGIN
  DECLARE vImportados INT;
  INSERT INTO InventarioCabecera (IdArchivo, NumeroUC, Ubicacion, PrecintoActual, IdFondoDoc, IdSeccion, IdSubSeccion, NumeroPaquetes,
    Estado, FechaCrea, IdUsuarioCrea)
  SELECT c.IdArchivo, c.NumeroUC, c.Ubicacion, c.PrecintoActual, c.IdFondoDoc, c.IdSeccion, c.IdSubSeccion, c.NumeroPaquetes,
    1, c.FechaCarga, c.IdUsuario
  FROM InventarioCarga c
  WHERE c.IdCarga IN (SELECT MIN(IdCarga) FROM InventarioCarga GROUP BY IdArchivo, NumeroUC)
    AND NOT EXISTS (SELECT 1 FROM InventarioCabecera u WHERE u.IdArchivo <=> c.IdArchivo AND u.NumeroUC = c.NumeroUC)
  ORDER BY c.IdCarga;
  INSERT INTO InventarioDetalle (IdUnidad, IdSerie, IdSubSerie, Descripcion, Valor, NroRegistro, NroFolios, FechaExtrema_Inicio,
    FechaExtrema_Fin, PeriodoRetencion, NivelArchivo, Observaciones, Estado, PiezaDoc)
  SELECT (SELECT MIN(u.IdUnidad) FROM InventarioCabecera u WHERE u.IdArchivo <=> c.IdArchivo AND u.NumeroUC = c.NumeroUC),
    c.IdSerie, c.IdSubSerie, c.Descripcion, c.Valor, c.NroRegistro, c.NroFolios, c.FechaExtrema_Inicio, c.FechaExtrema_Fin,
    c.PeriodoRetencion, c.NivelArchivo, c.Observaciones, c.Estado, c.PiezaDoc
  FROM InventarioCarga c ORDER BY c.IdCarga;
  SET vImportados = ROW_COUNT();
  SELECT vImportados;
END//

CREATE OR REPLACE PROCEDURE SP_MOVIMIENTO_CABECERA(pTipo INT, pIdMov INT, pIdUnidad INT, pFechaRegistro DATETIME, pNumeroUC VARCHAR(50),
  pPrecintoActual VARCHAR(50), pPrecintoAnterior VARCHAR(50), pIdUsuarioCrea INT, pIdUsuarioModifica INT, pFechaModifica DATETIME, pEstado INT)
BEGIN
  CASE pTipo
    WHEN 1 THEN
      INSERT INTO MovimientoCabecera (IdUnidad, FechaRegistro, NumeroUC, PrecintoActual, PrecintoAnterior, IdUsuarioCrea, Estado)
      VALUES (pIdUnidad, pFechaRegistro, pNumeroUC, pPrecintoActual, pPrecintoAnterior, pIdUsuarioCrea, pEstado);
      SELECT LAST_INSERT_ID();
    WHEN 2 THEN
      UPDATE MovimientoCabecera SET IdUnidad = pIdUnidad, FechaRegistro = pFechaRegistro, NumeroUC = pNumeroUC,
        PrecintoActual = pPrecintoActual, PrecintoAnterior = pPrecintoAnterior, IdUsuarioModifica = pIdUsuarioModifica,
        FechaModifica = pFechaModifica, Estado = pEstado
      WHERE IdMov = pIdMov;
      SELECT ROW_COUNT();
    ELSE DELETE FROM MovimientoCabecera WHERE IdMov = pIdMov; SELECT ROW_COUNT();
  END CASE;
END//

CREATE OR REPLACE PROCEDURE SP_MOVIMIENTO_CABECERA_LIST()
BEGIN
  SELECT * FROM vMovimientoCabecera ORDER BY IdMov;
END//

CREATE OR REPLACE PROCEDURE SP_MOVIMIENTO_DETALLE(pTipo INT, pIdMovDetalle INT, pIdMov INT, pFechaRegistro DATETIME, pTipoMovimiento INT, pIdContenido INT)
BEGIN
  CASE pTipo
    WHEN 1 THEN
      INSERT INTO MovimientoDetalle (IdMov, FechaRegistro, TipoMovimiento, IdContenido) VALUES (pIdMov, pFechaRegistro, pTipoMovimiento, pIdContenido);
      SELECT LAST_INSERT_ID();
    WHEN 2 THEN
      UPDATE MovimientoDetalle SET IdMov = pIdMov, FechaRegistro = pFechaRegistro, TipoMovimiento = pTipoMovimiento, IdContenido = pIdContenido
      WHERE IdMovDetalle = pIdMovDetalle;
      SELECT ROW_COUNT();
    ELSE DELETE FROM MovimientoDetalle WHERE IdMovDetalle = pIdMovDetalle; SELECT ROW_COUNT();
  END CASE;
END//

CREATE OR REPLACE PROCEDURE SP_MOVIMIENTO_DETALLE_LIST()
BEGIN
  SELECT IdMovDetalle, IdMov, FechaRegistro, TipoMovimiento, IdContenido FROM MovimientoDetalle ORDER BY IdMovDetalle;
END//

-- The seals a box had: its movements between the two dates (a NULL date is an open bound).
CREATE OR REPLACE PROCEDURE SP_MOVIMIENTO_PRECINTO_REP(pNumeroUC VARCHAR(50), pFechaInicio DATETIME, pFechaFin DATETIME)
BEGIN
  SELECT * FROM vMovimientoCabecera
  WHERE (IFNULL(pNumeroUC, '') = '' OR NumeroUC = pNumeroUC)
    AND (pFechaInicio IS NULL OR FechaRegistro >= pFechaInicio)
    AND (pFechaFin IS NULL OR FechaRegistro <= pFechaFin)
  ORDER BY FechaRegistro, IdMov;
END//

-- One movement and its lines, each with the item it moves.
CREATE OR REPLACE PROCEDURE SP_MOVIMIENTO_REP(pIdMov INT)
BEGIN
  SELECT m.IdMov, m.FechaRegistro, m.NumeroUC, m.PrecintoActual, m.PrecintoAnterior, m.UsuarioCrea, md.IdMovDetalle,
    md.FechaRegistro AS FechaMovimiento, md.TipoMovimiento, md.IdContenido, d.Descripcion, d.PiezaDoc, d.NroRegistro, d.Serie
  FROM vMovimientoCabecera m
  JOIN MovimientoDetalle md ON md.IdMov = m.IdMov
  LEFT JOIN vInventarioDetalle d ON d.IdContenido = md.IdContenido
  WHERE m.IdMov = pIdMov
  ORDER BY md.IdMovDetalle;
END//

-- The movement lines of a box's items, of that type (0 is any) between the two dates (a NULL date is open).
CREATE OR REPLACE PROCEDURE SP_MOVIMIENTO_UC_REP(pNumeroUC VARCHAR(50), pTipoMovimiento INT, pFechaInicio DATETIME, pFechaFin DATETIME)
BEGIN
  SELECT m.IdMov, m.NumeroUC, m.PrecintoActual, md.IdMovDetalle, md.FechaRegistro, md.TipoMovimiento, md.IdContenido,
    d.Descripcion, d.PiezaDoc, d.NroRegistro
  FROM MovimientoDetalle md
  JOIN MovimientoCabecera m ON m.IdMov = md.IdMov
  LEFT JOIN InventarioDetalle d ON d.IdContenido = md.IdContenido
  WHERE (IFNULL(pNumeroUC, '') = '' OR m.NumeroUC = pNumeroUC)
    AND (pTipoMovimiento = 0 OR md.TipoMovimiento = pTipoMovimiento)
    AND (pFechaInicio IS NULL OR md.FechaRegistro >= pFechaInicio)
    AND (pFechaFin IS NULL OR md.FechaRegistro <= pFechaFin)
  ORDER BY md.FechaRegistro, md.IdMovDetalle;
END//

DELIMITER ;
