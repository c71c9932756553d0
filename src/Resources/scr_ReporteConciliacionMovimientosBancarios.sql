SELECT E.Cuenta, E.Fecha, E.Concepto, E.Cargo, E.Abono, M.NumUnIdenPol,
CASE WHEN M.NumUnIdenPol IS NULL THEN 'SIN CONCILIAR' ELSE 'CONCILIADO' END AS ESTATUS
FROM ContaNET_EstadoCuenta E
LEFT JOIN ContaNET_MovimientosEstadosCuentaERP M ON M.Cuenta = E.Cuenta AND M.Fecha = E.Fecha AND M.Cargo = E.Cargo AND M.Abono = E.Abono
WHERE YEAR(E.Fecha) = @ANIO AND MONTH(E.Fecha) = @MES
ORDER BY E.Cuenta, E.Fecha;
