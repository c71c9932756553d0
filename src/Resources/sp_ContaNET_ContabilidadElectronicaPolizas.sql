CREATE PROCEDURE [dbo].[sp_ContaNET_ContabilidadElectronicaPolizas]
@ANIO INT,
@MES INT
AS
BEGIN
SET NOCOUNT ON;
SELECT P.NumUnIdenPol, P.Fecha, P.Concepto, P.NumCta, P.DesCta, P.Debe, P.Haber, P.UUID_CFDI
FROM ContaNET_NewPolizasSAT P
WHERE P.NUM_DOC > 0 AND P.ANIOPERIODO = @ANIO AND P.MESPERIODO = @MES
ORDER BY P.NumUnIdenPol, P.NUM_DOC;
END
