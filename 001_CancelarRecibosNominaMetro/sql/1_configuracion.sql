-- Main database of 001: SIONNomina (DBConfigs.config: database=(SIONNomina)).
-- This script: the licence database SIONLicencias (Licencias ships empty) and, in SIONNomina,
-- the company configuration frmConfiguracion saves and the view frmCancelar reads.
-- 2_nomina.sql adds CFDi_Parametros and sisNomina01 to the same database.
-- Re-runnable: each object is created only when missing.

IF NOT EXISTS (SELECT name FROM sys.databases WHERE name = 'SIONLicencias') CREATE DATABASE [SIONLicencias]
GO
USE [SIONLicencias]
GO
IF OBJECT_ID('Licencias') IS NULL CREATE TABLE [Licencias] ([Licencia] varchar(max) NULL)
GO

IF NOT EXISTS (SELECT name FROM sys.databases WHERE name = 'SIONNomina') CREATE DATABASE [SIONNomina]
GO
USE [SIONNomina]
GO
-- One row per company (idRuta), written by frmConfiguracion; the flags hold 'True'/'False'.
IF OBJECT_ID('frmConfiguracion') IS NULL CREATE TABLE [frmConfiguracion] (
    [idRuta] int NOT NULL,
    [Nombre] varchar(255) NULL,
    [Origen] varchar(max) NULL,
    [Destino] varchar(max) NULL,
    [RutaBDNomina] varchar(max) NULL,
    [Sellos] varchar(255) NULL,
    [idConcepto] int NULL,
    [Concepto] varchar(255) NULL,
    [idSistema] int NULL,
    [BaseDatosSQL] varchar(255) NULL,
    [FiltarPorBD] bit NULL,
    [FiltarPorXML] bit NULL
)
GO
-- frmCancelar reads the concept id, the SDK password and the system number by position (0, 1, 2)
-- and the other three by name.
CREATE OR ALTER VIEW [CancelarRecibosNominaConfig] AS
SELECT [idConcepto], [Sellos], [idSistema], [idRuta] AS [IdEmpresa], [Origen] AS [rutaServidorFTP], [Destino] AS [rutaCanceladosPDFsHTMLS]
FROM [frmConfiguracion]
GO
