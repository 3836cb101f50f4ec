/*
 * Stand-in (substituto) para Linux da função WritePrivateProfileStringA do kernel32 do Windows.
 * Não é a biblioteca do Windows: é chamada por TELVOVIO.Util.Ini (002, Ini.cs) pelo mesmo
 * DllImport("kernel32.dll"); no Linux o .NET a encontra como libkernel32.dll.so ao lado da
 * aplicação. O build de BKS.Util a compila com gcc e a copia para a pasta de saída.
 * Grava no arquivo INI ([seção] chave=valor) na hora, sem cache: a chamada com seção nula (que no
 * Windows esvazia o cache) não faz nada. Chave nula apaga a seção; valor nulo apaga a chave.
 * Seção e chave são comparadas sem distinguir maiúsculas, como no Windows.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static char *ler_arquivo(const char *arquivo)
{
    FILE *f = fopen(arquivo, "rb");
    long tam = 0;
    char *texto;
    if (f != NULL) {
        fseek(f, 0, SEEK_END);
        tam = ftell(f);
        fseek(f, 0, SEEK_SET);
    }
    texto = calloc(tam + 1, 1);
    if (f != NULL) {
        tam = (long)fread(texto, 1, tam, f);
        texto[tam] = '\0';
        fclose(f);
    }
    return texto;
}

/* Compara o nome entre ini e fim (sem os espaços das pontas) com nome. */
static int mesmo_nome(const char *ini, const char *fim, const char *nome)
{
    while (ini < fim && isspace((unsigned char)*ini)) ini++;
    while (fim > ini && isspace((unsigned char)fim[-1])) fim--;
    return (size_t)(fim - ini) == strlen(nome) && strncasecmp(ini, nome, fim - ini) == 0;
}

int WritePrivateProfileStringA(const char *secao, const char *chave, const char *valor, const char *arquivo)
{
    char *texto, *linha, *proxima;
    FILE *saida;
    int na_secao = 0, achou_secao = 0, gravou = 0, brancos = 0;

    if (arquivo == NULL)
        return 0;
    if (secao == NULL)
        return 1;

    texto = ler_arquivo(arquivo);
    saida = fopen(arquivo, "wb");
    if (saida == NULL) {
        free(texto);
        return 0;
    }

    for (linha = texto; *linha != '\0'; linha = proxima) {
        char *fim = strchr(linha, '\n'), *ini = linha, *igual;
        proxima = fim != NULL ? fim + 1 : linha + strlen(linha);
        if (fim == NULL) fim = proxima;
        if (fim > linha && fim[-1] == '\r') fim--;
        while (ini < fim && isspace((unsigned char)*ini)) ini++;

        if (*ini == '[') {
            char *fecha = memchr(ini, ']', fim - ini);
            if (na_secao && !gravou && chave != NULL && valor != NULL) {
                fprintf(saida, "%s=%s\n", chave, valor);
                gravou = 1;
            }
            na_secao = mesmo_nome(ini + 1, fecha != NULL ? fecha : fim, secao);
            achou_secao |= na_secao;
        }
        else if (na_secao) {
            if (ini == fim) {
                /* Linhas em branco da seção esperam: uma chave nova entra antes delas. */
                brancos++;
                continue;
            }
            igual = memchr(ini, '=', fim - ini);
            if (chave != NULL && igual != NULL && mesmo_nome(ini, igual, chave)) {
                for (; brancos > 0; brancos--) fputc('\n', saida);
                if (valor != NULL && !gravou)
                    fprintf(saida, "%.*s=%s\n", (int)(igual - ini), ini, valor); /* mantém a grafia da chave */
                gravou = 1;
                continue;
            }
        }

        if (na_secao && chave == NULL) {
            brancos = 0;
            continue;
        }
        for (; brancos > 0; brancos--) fputc('\n', saida);
        fwrite(linha, 1, fim - linha, saida);
        fputc('\n', saida);
    }

    if (chave != NULL && valor != NULL && !gravou) {
        if (!achou_secao)
            fprintf(saida, "[%s]\n", secao);
        fprintf(saida, "%s=%s\n", chave, valor);
    }
    for (; brancos > 0; brancos--) fputc('\n', saida);

    fclose(saida);
    free(texto);
    return 1;
}
