-- Tablas de 002 que ValidacionBaseDatos no crea: configuracional (FrmLicencia la escribe, vacía)
-- y HTimbrado (FrmExcel la reporta). Base de datos: la de [servidor] port de INIs\Config.ini.
IF NOT EXISTS (SELECT name FROM sys.databases WHERE name = 'MenuTimbrado') CREATE DATABASE [MenuTimbrado]
GO
USE [MenuTimbrado]
GO
IF OBJECT_ID('configuracional') IS NULL
CREATE TABLE configuracional (
    id int IDENTITY(1,1) NOT NULL,
    text varchar(500) NULL,
    nombre varchar(100) NULL,
    tipo varchar(50) NULL,
    fechaactivado datetime NULL,
    activado bit NULL)
GO
IF OBJECT_ID('HTimbrado') IS NULL
CREATE TABLE HTimbrado (
    ID_Empresa int NOT NULL,
    NombreArchivo varchar(500) NULL,
    FechaRegistro datetime NULL,
    Estatus varchar(50) NULL,
    Mensaje varchar(max) NULL,
    Comprobante varchar(max) NULL,
    Referencia varchar(100) NULL)
GO
