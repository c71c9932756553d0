CREATE PROCEDURE [dbo].[sp_ContaNET_ContabilidadElectronicaBalanza]
@ANIO INT,
@MES INT
AS
BEGIN
SET NOCOUNT ON;
SELECT B.NumCta, C.Descripcion, B.SaldoIni, B.Debe, B.Haber, B.SaldoFin
FROM ContaNET_BalanzaSAT B
LEFT JOIN ContaNET_CatalogoSAT C ON C.NumCta = B.NumCta
WHERE B.Anio = @ANIO AND B.Mes = @MES
ORDER BY B.NumCta;
END
