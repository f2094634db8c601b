-- Document index (Caltavan.SCGDE.DAO): indexes, their files and temporary files, topics and favourites.
DROP TABLE IF EXISTS Indices, Archivos, Archivos_Temp, Favoritos, IndicesTemas, Temas;

CREATE TABLE Indices (
  IdDocumento INT AUTO_INCREMENT PRIMARY KEY,
  IdTipo INT NULL,
  IdArea INT NULL,
  Titulo VARCHAR(500) NULL,
  Fecha DATETIME NULL,
  PalabrasClave VARCHAR(500) NULL,
  Destinatario VARCHAR(200) NULL,
  Emisor VARCHAR(200) NULL,
  Numero VARCHAR(100) NULL
);

CREATE TABLE Archivos (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  IdDocumento INT NOT NULL,
  Descripcion VARCHAR(200) NULL,
  Ruta VARCHAR(500) NULL,
  NombreArchivo VARCHAR(200) NULL
);

-- Files of an upload whose index does not exist yet, grouped by a Guid.
CREATE TABLE Archivos_Temp (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  IdDocumentoTemp CHAR(36) NOT NULL,
  Descripcion VARCHAR(200) NULL,
  Ruta VARCHAR(500) NULL,
  NombreArchivo VARCHAR(200) NULL
);

CREATE TABLE Favoritos (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  IdDocumento INT NOT NULL,
  Fecha DATETIME NULL,
  Estado BOOLEAN NOT NULL DEFAULT 0,
  IdUsuario INT NOT NULL
);

CREATE TABLE Temas (
  IdTema INT AUTO_INCREMENT PRIMARY KEY,
  Descripcion VARCHAR(200) NOT NULL
);

CREATE TABLE IndicesTemas (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  IdDocumento INT NOT NULL,
  IdTema INT NOT NULL
);

-- One index with the names of its document type and area, and the area's department.
CREATE OR REPLACE VIEW vIndices AS
SELECT i.IdDocumento, i.IdTipo, t.Descripcion AS Tipo, i.IdArea, a.Descripcion AS Area, a.IdGerencia, i.Titulo, i.Fecha,
  i.PalabrasClave, i.Destinatario, i.Emisor, i.Numero
FROM Indices i
LEFT JOIN TipoDocumento t ON t.IdTipoDocumento = i.IdTipo
LEFT JOIN Areas a ON a.IdArea = i.IdArea;

DELIMITER //

CREATE OR REPLACE PROCEDURE SCGDEp_ListarArchivos(pIdDocumento INT)
BEGIN
  SELECT Id, IdDocumento, Descripcion, Ruta, NombreArchivo FROM Archivos WHERE IdDocumento = pIdDocumento ORDER BY Id;
END//

CREATE OR REPLACE PROCEDURE SCGDEp_ListarArchivosTemporal(pIdDocumentoTemp CHAR(36))
BEGIN
  SELECT Id, IdDocumentoTemp, Descripcion, Ruta, NombreArchivo FROM Archivos_Temp WHERE IdDocumentoTemp = pIdDocumentoTemp ORDER BY Id;
END//

CREATE OR REPLACE PROCEDURE SCGDEp_TraerArchivos(pId INT)
BEGIN
  SELECT Id, IdDocumento, Descripcion, Ruta, NombreArchivo FROM Archivos WHERE Id = pId;
END//

CREATE OR REPLACE PROCEDURE SCGDEp_InsertarArchivos(pIdDocumento INT, pDescripcion VARCHAR(200), pRuta VARCHAR(500), pNombreArchivo VARCHAR(200))
BEGIN
  INSERT INTO Archivos (IdDocumento, Descripcion, Ruta, NombreArchivo) VALUES (pIdDocumento, pDescripcion, pRuta, pNombreArchivo);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SCGDEp_InsertarArchivosTemporal(pIdDocumentoTemp CHAR(36), pDescripcion VARCHAR(200), pRuta VARCHAR(500), pNombreArchivo VARCHAR(200))
BEGIN
  INSERT INTO Archivos_Temp (IdDocumentoTemp, Descripcion, Ruta, NombreArchivo) VALUES (pIdDocumentoTemp, pDescripcion, pRuta, pNombreArchivo);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SCGDEp_ActualizarArchivos(pId INT, pIdDocumento INT, pDescripcion VARCHAR(200), pRuta VARCHAR(500), pNombreArchivo VARCHAR(200))
BEGIN
  UPDATE Archivos SET IdDocumento = pIdDocumento, Descripcion = pDescripcion, Ruta = pRuta, NombreArchivo = pNombreArchivo WHERE Id = pId;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SCGDEp_EliminarArchivos(pId INT)
BEGIN
  DELETE FROM Archivos WHERE Id = pId;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SCGDEp_ListarFavoritos(pIdUsuario INT)
BEGIN
  SELECT f.Id, f.IdDocumento, i.Titulo, f.Fecha, f.Estado, f.IdUsuario
  FROM Favoritos f LEFT JOIN Indices i ON i.IdDocumento = f.IdDocumento
  WHERE f.IdUsuario = pIdUsuario
  ORDER BY f.Fecha DESC, f.Id;
END//

CREATE OR REPLACE PROCEDURE SCGDEp_TraerFavoritos(pId INT)
BEGIN
  SELECT Id, IdDocumento, Fecha, Estado, IdUsuario FROM Favoritos WHERE Id = pId;
END//

CREATE OR REPLACE PROCEDURE SCGDEp_InsertarFavoritos(pIdDocumento INT, pFecha DATETIME, pEstado BOOLEAN, pIdUsuario INT)
BEGIN
  INSERT INTO Favoritos (IdDocumento, Fecha, Estado, IdUsuario) VALUES (pIdDocumento, pFecha, pEstado, pIdUsuario);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SCGDEp_ActualizarFavoritos(pId INT, pIdDocumento INT, pFecha DATETIME, pEstado BOOLEAN, pIdUsuario INT)
BEGIN
  UPDATE Favoritos SET IdDocumento = pIdDocumento, Fecha = pFecha, Estado = pEstado, IdUsuario = pIdUsuario WHERE Id = pId;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SCGDEp_EliminarFavoritos(pId INT)
BEGIN
  DELETE FROM Favoritos WHERE Id = pId;
  SELECT ROW_COUNT();
END//

-- The search: a NULL date is an open bound (the end date takes in its whole day); 0 and an empty text
-- filter nothing; the topic through IndicesTemas and the department through the index's area.
CREATE OR REPLACE PROCEDURE SCGDEp_ListarIndicesBusqueda(pFechaInicio DATETIME, pFechaFin DATETIME, pIdTema INT, pIdGerencia INT,
  pIdDocumento INT, pIdTipo INT, pIdArea INT, pTitulo VARCHAR(500), pPalabrasClave VARCHAR(500), pDestinatario VARCHAR(200),
  pEmisor VARCHAR(200), pNumero VARCHAR(100))
BEGIN
  SELECT * FROM vIndices i
  WHERE (pFechaInicio IS NULL OR i.Fecha >= pFechaInicio)
    AND (pFechaFin IS NULL OR i.Fecha < pFechaFin + INTERVAL 1 DAY)
    AND (pIdTema = 0 OR EXISTS (SELECT 1 FROM IndicesTemas it WHERE it.IdDocumento = i.IdDocumento AND it.IdTema = pIdTema))
    AND (pIdGerencia = 0 OR i.IdGerencia = pIdGerencia)
    AND (pIdDocumento = 0 OR i.IdDocumento = pIdDocumento)
    AND (pIdTipo = 0 OR i.IdTipo = pIdTipo)
    AND (pIdArea = 0 OR i.IdArea = pIdArea)
    AND (IFNULL(pTitulo, '') = '' OR i.Titulo LIKE CONCAT('%', pTitulo, '%'))
    AND (IFNULL(pPalabrasClave, '') = '' OR i.PalabrasClave LIKE CONCAT('%', pPalabrasClave, '%'))
    AND (IFNULL(pDestinatario, '') = '' OR i.Destinatario LIKE CONCAT('%', pDestinatario, '%'))
    AND (IFNULL(pEmisor, '') = '' OR i.Emisor LIKE CONCAT('%', pEmisor, '%'))
    AND (IFNULL(pNumero, '') = '' OR i.Numero LIKE CONCAT('%', pNumero, '%'))
  ORDER BY i.Fecha, i.IdDocumento;
END//

CREATE OR REPLACE PROCEDURE SCGDEp_ListarIndices(pIdDocumento INT)
BEGIN
  SELECT * FROM vIndices WHERE IdDocumento = pIdDocumento;
END//

CREATE OR REPLACE PROCEDURE SCGDEp_TraerIndices(pIdDocumento INT)
BEGIN
  SELECT * FROM vIndices WHERE IdDocumento = pIdDocumento;
END//

CREATE OR REPLACE PROCEDURE SCGDEp_InsertarIndices(pIdTipo INT, pIdArea INT, pTitulo VARCHAR(500), pPalabrasClave VARCHAR(500),
  pDestinatario VARCHAR(200), pEmisor VARCHAR(200), pNumero VARCHAR(100), pFecha DATETIME)
BEGIN
  INSERT INTO Indices (IdTipo, IdArea, Titulo, Fecha, PalabrasClave, Destinatario, Emisor, Numero)
  VALUES (pIdTipo, pIdArea, pTitulo, pFecha, pPalabrasClave, pDestinatario, pEmisor, pNumero);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SCGDEp_ActualizarIndices(pIdDocumento INT, pIdTipo INT, pIdArea INT, pTitulo VARCHAR(500), pPalabrasClave VARCHAR(500),
  pDestinatario VARCHAR(200), pEmisor VARCHAR(200), pNumero VARCHAR(100), pFecha DATETIME)
BEGIN
  UPDATE Indices SET IdTipo = pIdTipo, IdArea = pIdArea, Titulo = pTitulo, Fecha = pFecha, PalabrasClave = pPalabrasClave,
    Destinatario = pDestinatario, Emisor = pEmisor, Numero = pNumero
  WHERE IdDocumento = pIdDocumento;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SCGDEp_EliminarIndices(pIdDocumento INT)
BEGIN
  DELETE FROM Indices WHERE IdDocumento = pIdDocumento;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SCGDEp_ListarIndicesTemas(pIdDocumento INT)
BEGIN
  SELECT it.Id, it.IdDocumento, it.IdTema, t.Descripcion AS Tema
  FROM IndicesTemas it LEFT JOIN Temas t ON t.IdTema = it.IdTema
  WHERE it.IdDocumento = pIdDocumento ORDER BY it.Id;
END//

CREATE OR REPLACE PROCEDURE SCGDEp_TraerIndicesTemas(pId INT)
BEGIN
  SELECT it.Id, it.IdDocumento, it.IdTema, t.Descripcion AS Tema
  FROM IndicesTemas it LEFT JOIN Temas t ON t.IdTema = it.IdTema
  WHERE it.Id = pId;
END//

CREATE OR REPLACE PROCEDURE SCGDEp_InsertarIndicesTemas(pIdDocumento INT, pIdTema INT)
BEGIN
  INSERT INTO IndicesTemas (IdDocumento, IdTema) VALUES (pIdDocumento, pIdTema);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SCGDEp_ActualizarIndicesTemas(pId INT, pIdDocumento INT, pIdTema INT)
BEGIN
  UPDATE IndicesTemas SET IdDocumento = pIdDocumento, IdTema = pIdTema WHERE Id = pId;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SCGDEp_EliminarIndicesTemas(pId INT)
BEGIN
  DELETE FROM IndicesTemas WHERE Id = pId;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SCGDEp_ListarTemas()
BEGIN
  SELECT IdTema, Descripcion FROM Temas ORDER BY Descripcion;
END//

CREATE OR REPLACE PROCEDURE SCGDEp_TraerTemas(pIdTema INT)
BEGIN
  SELECT IdTema, Descripcion FROM Temas WHERE IdTema = pIdTema;
END//

CREATE OR REPLACE PROCEDURE SCGDEp_InsertarTemas(pDescripcion VARCHAR(200))
BEGIN
  INSERT INTO Temas (Descripcion) VALUES (pDescripcion);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SCGDEp_ActualizarTemas(pIdTema INT, pDescripcion VARCHAR(200))
BEGIN
  UPDATE Temas SET Descripcion = pDescripcion WHERE IdTema = pIdTema;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SCGDEp_EliminarTemas(pIdTema INT)
BEGIN
  DELETE FROM Temas WHERE IdTema = pIdTema;
  SELECT ROW_COUNT();
END//

DELIMITER ;
