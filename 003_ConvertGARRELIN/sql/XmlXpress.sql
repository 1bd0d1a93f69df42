-- Database of ConvertGARRELIN (setting Catalog = XmlXpress): the settings row frmXML reads and the
-- e-mail addresses by RFC, with the procedures Metodos_Conexion calls.
IF NOT EXISTS (SELECT name FROM sys.databases WHERE name = 'XmlXpress') CREATE DATABASE XmlXpress COLLATE Modern_Spanish_CI_AS
GO
USE XmlXpress
GO
-- Columns in the order frmXML reads them: 0 rutaXML (the XML folder) ... 6 rutaLogo (the logo file).
IF OBJECT_ID('XPC_XPress_RutaXML') IS NULL
CREATE TABLE XPC_XPress_RutaXML(
	NUMUSUARIO int NOT NULL,
	rutaXML nvarchar(500) NULL,
	usuario nvarchar(100) NULL,
	servidor nvarchar(100) NULL,
	puerto nvarchar(10) NULL,
	correo nvarchar(100) NULL,
	password nvarchar(100) NULL,
	rutaLogo nvarchar(500) NULL)
GO
IF OBJECT_ID('XPC_XPress_Correo') IS NULL
CREATE TABLE XPC_XPress_Correo(
	RFC nvarchar(13) NOT NULL,
	Correo nvarchar(100) NOT NULL)
GO
IF OBJECT_ID('XPC_XPress_Nomina') IS NULL
CREATE TABLE XPC_XPress_Nomina(
	Nombre nvarchar(200) NOT NULL)
GO
CREATE OR ALTER PROCEDURE QueryData_XMLRuta
@NUMUSUARIO int
AS
SELECT rutaXML, usuario, servidor, puerto, correo, password, rutaLogo FROM XPC_XPress_RutaXML WHERE NUMUSUARIO = @NUMUSUARIO
GO
CREATE OR ALTER PROCEDURE getDataSelectedField
@pRfc nvarchar(13)
AS
SELECT Correo FROM XPC_XPress_Correo WHERE RFC = @pRfc
GO
CREATE OR ALTER PROCEDURE PA_INSERT_CORREO
@pRfc nvarchar(13), @pCorreo nvarchar(100)
AS
IF EXISTS (SELECT RFC FROM XPC_XPress_Correo WHERE RFC = @pRfc)
	UPDATE XPC_XPress_Correo SET Correo = @pCorreo WHERE RFC = @pRfc
ELSE
	INSERT INTO XPC_XPress_Correo (RFC, Correo) VALUES (@pRfc, @pCorreo)
GO
CREATE OR ALTER PROCEDURE PA_INSERT_NOMINA
@pNombre nvarchar(200)
AS
INSERT INTO XPC_XPress_Nomina (Nombre) VALUES (@pNombre)
GO
