-- Common administration (Caltavan.Comun.DAO): departments and areas.
DROP TABLE IF EXISTS Areas;
DROP TABLE IF EXISTS Gerencia;

CREATE TABLE Gerencia (
  IdGerencia INT AUTO_INCREMENT PRIMARY KEY,
  Descripcion VARCHAR(200) NOT NULL
);

CREATE TABLE Areas (
  IdArea INT AUTO_INCREMENT PRIMARY KEY,
  Descripcion VARCHAR(200) NOT NULL,
  IdGerencia INT NULL
);

DELIMITER //

CREATE OR REPLACE PROCEDURE SGCPDp_ListarAreas()
BEGIN
  SELECT a.IdArea, a.Descripcion, g.Descripcion AS Gerencia, a.IdGerencia
  FROM Areas a LEFT JOIN Gerencia g ON g.IdGerencia = a.IdGerencia
  ORDER BY a.IdArea;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_TraerAreas(pIdArea INT)
BEGIN
  SELECT IdArea, Descripcion, IdGerencia FROM Areas WHERE IdArea = pIdArea;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_InsertarAreas(pIdArea INT, pDescripcion VARCHAR(200), pIdGerencia INT)
BEGIN
  INSERT INTO Areas (Descripcion, IdGerencia) VALUES (pDescripcion, pIdGerencia);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ActualizarAreas(pIdArea INT, pDescripcion VARCHAR(200), pIdGerencia INT)
BEGIN
  UPDATE Areas SET Descripcion = pDescripcion, IdGerencia = pIdGerencia WHERE IdArea = pIdArea;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_EliminarAreas(pIdArea INT)
BEGIN
  DELETE FROM Areas WHERE IdArea = pIdArea;
  SELECT ROW_COUNT();
END//

DELIMITER ;
