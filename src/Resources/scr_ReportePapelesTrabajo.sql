SELECT T.NumCta, C.Descripcion, T.Anio, T.Mes, T.SaldoERP, T.SaldoContable, T.SaldoERP - T.SaldoContable AS Diferencia
FROM ContaNET_PapelTrabajoERP T
LEFT JOIN ContaNET_CatalogoSAT C ON C.NumCta = T.NumCta
WHERE T.Anio = @ANIO AND T.Mes = @MES
ORDER BY T.NumCta;
