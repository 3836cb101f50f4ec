CREATE PROCEDURE FI_SP_CALCULAR_PARCELA(
    IN pVALOR DECIMAL(15,2),
    IN pTAXA DECIMAL(9,6),
    IN pPRAZO INT,
    OUT pPARCELA DECIMAL(15,2))
BEGIN
    -- Exemplo (pasta de destino de amostra): parcela pela tabela Price; taxa ao mês em fração (0.0199 = 1,99%).
    IF pTAXA = 0 THEN
        SET pPARCELA = ROUND(pVALOR / pPRAZO, 2);
    ELSE
        SET pPARCELA = ROUND(pVALOR * pTAXA / (1 - POW(1 + pTAXA, -pPRAZO)), 2);
    END IF;
END
