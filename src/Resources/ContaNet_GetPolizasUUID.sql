SELECT P.NUM_DOC, P.NumUnIdenPol, P.Fecha, P.Concepto, P.NumCta, P.Debe, P.Haber, P.UUID_CFDI AS UUID
FROM ContaNET_NewPolizasSAT P
INNER JOIN @Tabla T ON T.UUID = P.UUID_CFDI
WHERE P.NUM_DOC > 0;
