CREATE PROCEDURE JD_SP_BPOACE_ROTINAS_FUNCIONALIDADES_EXCLUIR_V1(
    IN pNOMESIS VARCHAR(20),
    IN pNOMEGRUPO VARCHAR(255))
BEGIN
    -- Funcionalidades têm nível só de letras e o primeiro grupo tem nível 'A' e rotina vazia; remove o grupo
    -- e as funcionalidades incluídas a partir dele, preservando o menu do sitemap incluído antes.
    DECLARE vROID INT;
    SELECT MIN(ROID) INTO vROID FROM ROTINAS
     WHERE RONOMESIS = pNOMESIS AND RONOMEROT = '' AND RONIVEL = 'A' AND RODESCRICAO = pNOMEGRUPO;
    DELETE FROM ROTINAS
     WHERE RONOMESIS = pNOMESIS AND ROID >= vROID AND RONIVEL REGEXP '^[A-Z]+$';
END
