CREATE PROCEDURE [dbo].[sp_ContaNET_ContabilidadElectronicaCatalogo]
AS
BEGIN
SET NOCOUNT ON;
SELECT C.CodAgrup, C.NumCta, C.Descripcion, C.SubCtaDe, C.Nivel, C.Natur
FROM ContaNET_CatalogoSAT C
ORDER BY C.NumCta;
END
