-- 001: data of the stamping system that frmCancelarBD and frmConfiguracion read.
-- Main database SIONNomina (DBConfigs.config's database, see 1_configuracion.sql):
-- CFDi_Parametros, the stamping parameters per company, and sisNomina01, the payroll databases
-- per year.
-- Payroll database (the one CFDi_Parametros.BaseDatos names, here NominaCFDi): CFDi_Timbrado,
-- the stamped receipts, and CFDI_Cancelacion, the cancellation log frmCancelarBD writes.
-- The tables ship empty; they can be run again.
IF NOT EXISTS (SELECT name FROM sys.databases WHERE name = N'SIONNomina')
    CREATE DATABASE [SIONNomina] COLLATE Modern_Spanish_CI_AS
GO
USE [SIONNomina]
GO
IF OBJECT_ID('CFDi_Parametros') IS NULL
    CREATE TABLE CFDi_Parametros (
        IDEmpresa int NOT NULL,
        Concepto int NULL,
        ClaveCatorceanal varchar(50) NULL,
        Tipo int NULL,
        BaseDatos varchar(128) NULL,
        Empresa varchar(20) NULL,
        FormatoFecha varchar(1) NULL,
        Archivo varchar(250) NULL
    )
GO
IF OBJECT_ID('sisNomina01') IS NULL
    CREATE TABLE sisNomina01 (
        NombreDB varchar(128) NOT NULL,
        Ejercicio varchar(4) NOT NULL
    )
GO
IF NOT EXISTS (SELECT name FROM sys.databases WHERE name = N'NominaCFDi')
    CREATE DATABASE [NominaCFDi] COLLATE Modern_Spanish_CI_AS
GO
USE [NominaCFDi]
GO
IF OBJECT_ID('CFDi_Timbrado') IS NULL
    CREATE TABLE CFDi_Timbrado (
        ArchivoXML varchar(250) NULL,
        FechaTimbrado datetime NULL,
        UUID varchar(36) NOT NULL,
        ClaveCatorceanal varchar(50) NULL,
        Cancelado varchar(1) NULL
    )
GO
IF OBJECT_ID('CFDI_Cancelacion') IS NULL
    CREATE TABLE CFDI_Cancelacion (
        Archivo varchar(250) NULL,
        RFCEmisor varchar(20) NULL,
        FechaTimbrado datetime NULL,
        FechaCancelacion datetime NULL,
        IDTipoCancelacion varchar(2) NULL,
        EstatusTransaccion varchar(10) NULL,
        Total decimal(18, 2) NULL,
        UUID varchar(36) NULL,
        IDConceptoN int NULL,
        EstatusCancelacion varchar(10) NULL,
        UUIDReemplaza varchar(36) NULL,
        ClaveCatorceanal varchar(50) NULL
    )
GO
