-- Common administration (Caltavan.Comun.DAO): departments, areas, modules, roles, their links,
-- users and document types.
DROP TABLE IF EXISTS Areas, Gerencia, Modulos, Roles, ModulosRoles, Usuarios, TipoDocumento;

CREATE TABLE Gerencia (
  IdGerencia INT AUTO_INCREMENT PRIMARY KEY,
  Descripcion VARCHAR(200) NOT NULL
);

CREATE TABLE Areas (
  IdArea INT AUTO_INCREMENT PRIMARY KEY,
  Descripcion VARCHAR(200) NOT NULL,
  IdGerencia INT NULL
);

CREATE TABLE Modulos (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Descripcion VARCHAR(200) NOT NULL,
  Aplicacion VARCHAR(100) NOT NULL
);

CREATE TABLE Roles (
  IdRol INT AUTO_INCREMENT PRIMARY KEY,
  Descripcion VARCHAR(200) NOT NULL,
  Activo BOOLEAN NOT NULL DEFAULT 1,
  Aplicacion VARCHAR(100) NOT NULL
);

CREATE TABLE ModulosRoles (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  IdModulo INT NOT NULL,
  IdRol INT NOT NULL
);

CREATE TABLE Usuarios (
  IdUsuario INT AUTO_INCREMENT PRIMARY KEY,
  Usuario VARCHAR(100) NOT NULL,
  Password VARCHAR(200) NULL,
  IdRol INT NULL,
  IdArea INT NULL,
  Nombre VARCHAR(200) NULL,
  Email VARCHAR(200) NULL,
  UsuarioDirectorioActivo VARCHAR(100) NULL,
  Externo BOOLEAN NOT NULL DEFAULT 0,
  Activo BOOLEAN NOT NULL DEFAULT 1,
  IdArchivo INT NULL
);

-- One table for both families: the SCGDEp_ procedures carry IdGerencia, the SGCPDp_ "2" ones leave it.
CREATE TABLE TipoDocumento (
  IdTipoDocumento INT AUTO_INCREMENT PRIMARY KEY,
  Descripcion VARCHAR(200) NOT NULL,
  IdGerencia INT NULL
);

DELIMITER //

CREATE OR REPLACE PROCEDURE SGCPDp_ListarGerencia()
BEGIN
  SELECT IdGerencia, Descripcion FROM Gerencia ORDER BY IdGerencia;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_TraerGerencia(pIdGerencia INT)
BEGIN
  SELECT IdGerencia, Descripcion FROM Gerencia WHERE IdGerencia = pIdGerencia;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_InsertarGerencia(pIdGerencia INT, pDescripcion VARCHAR(200))
BEGIN
  INSERT INTO Gerencia (Descripcion) VALUES (pDescripcion);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ActualizarGerencia(pIdGerencia INT, pDescripcion VARCHAR(200))
BEGIN
  UPDATE Gerencia SET Descripcion = pDescripcion WHERE IdGerencia = pIdGerencia;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_EliminarGerencia(pIdGerencia INT)
BEGIN
  DELETE FROM Gerencia WHERE IdGerencia = pIdGerencia;
  SELECT ROW_COUNT();
END//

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

CREATE OR REPLACE PROCEDURE SIAp_ListarModulos()
BEGIN
  SELECT Id, Descripcion, Aplicacion FROM Modulos ORDER BY Id;
END//

CREATE OR REPLACE PROCEDURE SIAp_TraerModulos(pId INT)
BEGIN
  SELECT Id, Descripcion, Aplicacion FROM Modulos WHERE Id = pId;
END//

CREATE OR REPLACE PROCEDURE SIAp_InsertarModulos(pDescripcion VARCHAR(200), pAplicacion VARCHAR(100))
BEGIN
  INSERT INTO Modulos (Descripcion, Aplicacion) VALUES (pDescripcion, pAplicacion);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SIAp_ActualizarModulos(pId INT, pDescripcion VARCHAR(200), pAplicacion VARCHAR(100))
BEGIN
  UPDATE Modulos SET Descripcion = pDescripcion, Aplicacion = pAplicacion WHERE Id = pId;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SIAp_EliminarModulos(pId INT)
BEGIN
  DELETE FROM Modulos WHERE Id = pId;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SIAp_ListarRoles()
BEGIN
  SELECT IdRol, Descripcion, Activo, Aplicacion FROM Roles ORDER BY IdRol;
END//

CREATE OR REPLACE PROCEDURE SIAp_TraerRoles(pIdRol INT)
BEGIN
  SELECT IdRol, Descripcion, Activo, Aplicacion FROM Roles WHERE IdRol = pIdRol;
END//

CREATE OR REPLACE PROCEDURE SIAp_InsertarRoles(pDescripcion VARCHAR(200), pActivo BOOLEAN, pAplicacion VARCHAR(100))
BEGIN
  INSERT INTO Roles (Descripcion, Activo, Aplicacion) VALUES (pDescripcion, pActivo, pAplicacion);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SIAp_ActualizarRoles(pIdRol INT, pDescripcion VARCHAR(200), pActivo BOOLEAN, pAplicacion VARCHAR(100))
BEGIN
  UPDATE Roles SET Descripcion = pDescripcion, Activo = pActivo, Aplicacion = pAplicacion WHERE IdRol = pIdRol;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SIAp_EliminarRoles(pIdRol INT)
BEGIN
  DELETE FROM Roles WHERE IdRol = pIdRol;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SIAp_ListarModulosRoles()
BEGIN
  SELECT mr.Id, mr.IdModulo, mr.IdRol, m.Descripcion AS Modulo, r.Descripcion AS Rol
  FROM ModulosRoles mr
  LEFT JOIN Modulos m ON m.Id = mr.IdModulo
  LEFT JOIN Roles r ON r.IdRol = mr.IdRol
  ORDER BY mr.Id;
END//

CREATE OR REPLACE PROCEDURE SIAp_TraerModulosRoles(pId INT)
BEGIN
  SELECT Id, IdModulo, IdRol FROM ModulosRoles WHERE Id = pId;
END//

CREATE OR REPLACE PROCEDURE SIAp_InsertarModulosRoles(pIdModulo INT, pIdRol INT)
BEGIN
  INSERT INTO ModulosRoles (IdModulo, IdRol) VALUES (pIdModulo, pIdRol);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SIAp_ActualizarModulosRoles(pIdModulo INT, pIdRol INT, pId INT)
BEGIN
  UPDATE ModulosRoles SET IdModulo = pIdModulo, IdRol = pIdRol WHERE Id = pId;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SIAp_EliminarModulosRoles(pId INT)
BEGIN
  DELETE FROM ModulosRoles WHERE Id = pId;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SIAp_ListarUsuarios()
BEGIN
  SELECT IdUsuario, Usuario, Password, IdRol, IdArea, Nombre, Email, UsuarioDirectorioActivo, Externo, Activo, IdArchivo
  FROM Usuarios ORDER BY IdUsuario;
END//

CREATE OR REPLACE PROCEDURE SIAp_TraerUsuarios(pIdUsuario INT)
BEGIN
  SELECT IdUsuario, Usuario, Password, IdRol, IdArea, Nombre, Email, UsuarioDirectorioActivo, Externo, Activo, IdArchivo
  FROM Usuarios WHERE IdUsuario = pIdUsuario;
END//

CREATE OR REPLACE PROCEDURE SIAp_InsertarUsuarios(pUsuario VARCHAR(100), pPassword VARCHAR(200), pIdRol INT, pIdArea INT,
  pNombre VARCHAR(200), pEmail VARCHAR(200), pUsuarioDirectorioActivo VARCHAR(100), pExterno BOOLEAN, pActivo BOOLEAN, pIdArchivo INT)
BEGIN
  INSERT INTO Usuarios (Usuario, Password, IdRol, IdArea, Nombre, Email, UsuarioDirectorioActivo, Externo, Activo, IdArchivo)
  VALUES (pUsuario, pPassword, pIdRol, pIdArea, pNombre, pEmail, pUsuarioDirectorioActivo, pExterno, pActivo, pIdArchivo);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SIAp_ActualizarUsuarios(pIdUsuario INT, pUsuario VARCHAR(100), pPassword VARCHAR(200), pIdRol INT, pIdArea INT,
  pNombre VARCHAR(200), pEmail VARCHAR(200), pUsuarioDirectorioActivo VARCHAR(100), pExterno BOOLEAN, pActivo BOOLEAN, pIdArchivo INT)
BEGIN
  UPDATE Usuarios SET Usuario = pUsuario, Password = pPassword, IdRol = pIdRol, IdArea = pIdArea, Nombre = pNombre, Email = pEmail,
    UsuarioDirectorioActivo = pUsuarioDirectorioActivo, Externo = pExterno, Activo = pActivo, IdArchivo = pIdArchivo
  WHERE IdUsuario = pIdUsuario;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SIAp_EliminarUsuarios(pIdUsuario INT)
BEGIN
  DELETE FROM Usuarios WHERE IdUsuario = pIdUsuario;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ListarTipoDocumento()
BEGIN
  SELECT t.IdTipoDocumento, t.Descripcion, t.IdGerencia, g.Descripcion AS Gerencia
  FROM TipoDocumento t LEFT JOIN Gerencia g ON g.IdGerencia = t.IdGerencia
  ORDER BY t.IdTipoDocumento;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ListarTipoDocumento2()
BEGIN
  SELECT IdTipoDocumento AS IdTipo, Descripcion FROM TipoDocumento ORDER BY Descripcion;
END//

CREATE OR REPLACE PROCEDURE SGCPDp_TraerTipoDocumento(pIdTipoDocumento INT)
BEGIN
  SELECT IdTipoDocumento, Descripcion, IdGerencia FROM TipoDocumento WHERE IdTipoDocumento = pIdTipoDocumento;
END//

CREATE OR REPLACE PROCEDURE SCGDEp_InsertarTipoDocumento(pIdTipoDocumento INT, pDescripcion VARCHAR(200), pIdGerencia INT)
BEGIN
  INSERT INTO TipoDocumento (Descripcion, IdGerencia) VALUES (pDescripcion, pIdGerencia);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SCGDEp_ActualizarTipoDocumento(pIdTipoDocumento INT, pDescripcion VARCHAR(200), pIdGerencia INT)
BEGIN
  UPDATE TipoDocumento SET Descripcion = pDescripcion, IdGerencia = pIdGerencia WHERE IdTipoDocumento = pIdTipoDocumento;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SCGDEp_EliminarTipoDocumento(pIdTipoDocumento INT)
BEGIN
  DELETE FROM TipoDocumento WHERE IdTipoDocumento = pIdTipoDocumento;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_InsertarTipoDocumento(pIdTipo INT, pDescripcion VARCHAR(200))
BEGIN
  INSERT INTO TipoDocumento (Descripcion) VALUES (pDescripcion);
  SELECT LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_ActualizarTipoDocumento(pIdTipo INT, pDescripcion VARCHAR(200))
BEGIN
  UPDATE TipoDocumento SET Descripcion = pDescripcion WHERE IdTipoDocumento = pIdTipo;
  SELECT ROW_COUNT();
END//

CREATE OR REPLACE PROCEDURE SGCPDp_EliminarTipoDocumento(pIdTipo INT)
BEGIN
  DELETE FROM TipoDocumento WHERE IdTipoDocumento = pIdTipo;
  SELECT ROW_COUNT();
END//

DELIMITER ;
