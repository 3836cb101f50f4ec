/*
 * Stores and reads per-routine parameters kept as Base64-encoded JSON through
 * DispatcherParametrosJson for one product type. Reading walks the routine's records, skips empty
 * or invalid ones and deserializes the first record that decodes; writing checks the JSON text,
 * replaces null values with empty strings, encodes it to Base64 and hands it to the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TELVOVIO.ZALRADORAcesso.DAL.Dispatchers.ParametrosRotina;
using TELVOVIO.ZALRADORAcesso.DML.Interfaces;
using static TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TELVOVIO.ZALRADORAcesso.BLL;

public class BoParametrosJson
{
    private readonly TipoProduto _tipoAcessoProduto;

    public BoParametrosJson(TipoProduto tipoAcessoProduto)
    {
        _tipoAcessoProduto = tipoAcessoProduto;
    }

    /// <summary>
    /// Consulta os parâmetros de uma rotina e deserializa o campo base64Json de acordo com a propriedade da classe
    /// </summary>
    public T? ConsultarParametroJson<T>(string pNomeRotina)
    {
        var dispatcher = new DispatcherParametrosJson(_tipoAcessoProduto);
        var listaParametros = dispatcher.ListarParametrosJson(pNomeRotina);

        // The first record that passes validation and deserializes wins; later records are never
        // read.
        foreach (var parametro in listaParametros)
        {
            var base64Json = parametro.Base64Json;
            // Records without content are skipped silently, without a console message.
            if (string.IsNullOrEmpty(base64Json)) continue;
            
            try
            {
                // Valida o conteúdo JSON antes da deserialização
                if (!ValidarCamposDoJsonAntesDeDeserializar<T>(parametro.Base64Json))
                {
                    Console.WriteLine($"Erro ao processar o parâmetro {parametro.NomeRotina}: Campos do JSON inválidos.");
                    // A rejected record is logged to the console and the next one is tried.
                    continue;
                }
                var jsonString = Encoding.UTF8.GetString(Convert.FromBase64String(base64Json));
                // Decodes the Base64 again because the validator's decoded copy is not kept.
                return JsonConvert.DeserializeObject<T>(jsonString);
            }
            catch (Exception ex)
            {
                // Bad Base64 or a deserialization failure only logs and moves to the next record,
                // so callers never see the exception.
                Console.WriteLine($"Erro ao processar o parâmetro {parametro.NomeRotina}: {ex.Message}");
            }
        }

        // With no usable record the result is default(T), null for reference types.
        return default;
    }


    public void AtualizarParametroJson(string pNomeRotina, string pJson)
    {
        if (!IsJsonValido(pJson))
        {
            throw new ArgumentException("O valor fornecido não é um JSON válido.", nameof(pJson));
        }

        // Only a JSON object whose values convert to strings gets past this line; other valid JSON
        // makes the deserializer throw.
        var parametrosJson = JsonConvert.DeserializeObject<Dictionary<string, string>>(pJson);
        // Keys are copied with ToList so values can be reassigned while iterating; for example
        // {"a":null} is stored as {"a":""}.
        foreach (var key in parametrosJson.Keys.ToList())
        {
            if (string.IsNullOrEmpty(parametrosJson[key]))
            {
                parametrosJson[key] = string.Empty;
            }
        }
        var base64StringJson = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(parametrosJson)));
        var dispatcher = new DispatcherParametrosJson(_tipoAcessoProduto);
        dispatcher.AtualizarParametroJson(pNomeRotina, base64StringJson);
    }

    /// <summary>
    /// Accepts any JSON token (object, array or value); blank or whitespace input is rejected
    /// before parsing.
    /// </summary>
    private bool IsJsonValido(string json)
    {
        if (string.IsNullOrWhiteSpace(json))
        {
            return false;
        }

        try
        {
            JToken.Parse(json);
            return true;
        }
        catch (JsonReaderException)
        {
            return false;
        }
        catch (Exception)
        {
            return false;
        }
    }

    private bool ValidarCamposDoJsonAntesDeDeserializar<T>(string base64Json)
    {
        try
        {
            // Converter de Base64 para a string original
            var jsonString = Encoding.UTF8.GetString(Convert.FromBase64String(base64Json));

            // Parse do JSON para inspeção
            var jObject = JObject.Parse(jsonString);

            // Obtendo o tipo de T
            var tipo = typeof(T);

            // Only Dictionary targets get the extra root-type check; any other T passes once the
            // text parses as an object.
            if (tipo.IsGenericType && tipo.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                // Verifica se o JSON é apenas um objeto simples no nível raiz
                if (jObject.Type != JTokenType.Object)
                {
                    Console.WriteLine("O JSON não é um objeto e não pode ser deserializado para um dicionário.");
                    return false;
                }

                return true;
            }

            return true;
        }
        catch (Exception ex)
        {
            Console.WriteLine("Erro ao validar o JSON: " + ex.Message);
            // Invalid Base64 lands here too, so such a record is skipped by the caller.
            return false; // Em caso de erro, descarta o registro
        }
    }
}
