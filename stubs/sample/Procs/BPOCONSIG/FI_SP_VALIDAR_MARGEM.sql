CREATE PROCEDURE FI_SP_VALIDAR_MARGEM(
    IN pSALARIO DECIMAL(15,2),
    IN pPARCELA DECIMAL(15,2),
    OUT pMARGEM DECIMAL(15,2),
    OUT pAPROVADO CHAR(1))
BEGIN
    -- Exemplo (pasta de destino de amostra): margem consignável de 35% do salário.
    SET pMARGEM = ROUND(pSALARIO * 0.35, 2);
    SET pAPROVADO = IF(pPARCELA <= pMARGEM, 'S', 'N');
END
