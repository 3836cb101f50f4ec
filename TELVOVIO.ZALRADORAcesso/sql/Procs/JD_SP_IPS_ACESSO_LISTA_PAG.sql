CREATE PROCEDURE JD_SP_IPS_ACESSO_LISTA_PAG(
    IN pIP VARCHAR(45),
    IN pSOQUANTIDADE CHAR(1),
    IN pSTARTROW INT,
    IN pMAXROWS INT,
    OUT pQUANTIDADE INT)
BEGIN
    -- pSTARTROW é o índice (a partir de 0) do primeiro registro e pMAXROWS o tamanho da página;
    -- um IP vazio lista todos.
    SELECT COUNT(*) INTO pQUANTIDADE
      FROM IPSACESSO
     WHERE IFNULL(pIP, '') = '' OR IAIP LIKE CONCAT('%', pIP, '%');
    IF pSOQUANTIDADE <> 'S' THEN
        SELECT IAID, IAIP
          FROM IPSACESSO
         WHERE IFNULL(pIP, '') = '' OR IAIP LIKE CONCAT('%', pIP, '%')
         ORDER BY IAID
         LIMIT pSTARTROW, pMAXROWS;
    END IF;
END
