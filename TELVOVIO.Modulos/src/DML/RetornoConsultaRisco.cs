/*
 * Carries the result of a risk query for a proposal: the proposal number, a list of other
 * proposals and a list of active or settled contracts. Each contract in turn can hold a list of
 * instalments. Values are stored as raw strings, and the monetary and date getters reformat them
 * on every read while the other getters return what was set. Text that cannot be parsed reads as
 * zero for amounts and as DateTime.MinValue for dates. The exception is DadoParcelaContrato, where
 * an empty date reads back as an empty string.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace TELVOVIO.Modulos.DML
{
  [Serializable]
  public class RetornoConsultaRisco
  {
    /// <summary>
    /// Both lists stay null until assigned; unlike the access classes, nothing here is created
    /// lazily.
    /// </summary>
    public DadosGridOutrasProposta 
      OutrasPropostas { get; set; } 
   
    public DadosContratosAtivosLiquidados 
      ContratosAtivosLiquidados { get; set; }

    public string NrProp { get; set; }
  }

  [Serializable]
  public class DadoContratoAtivoLiquidado
  {
    /// <summary>
    /// Text fields start as empty strings, so an unset value reads as "" rather than null, though a
    /// setter can still store null.
    /// </summary>
    private string participante = String.Empty;
    public string Participante           
    {                                                  
            get { return participante; }                       
            set { participante = value; }}

    private string tpParticipante = String.Empty;
    public string TpParticipante           
    {                                                  
            get { return tpParticipante; }                       
            set { tpParticipante = value; }}
    
    private string cpfCnpj = String.Empty;
    public string CpfCnpj           
    {                                                  
            get { return cpfCnpj; }                       
            set { cpfCnpj = value; }
    }
    
    private string nrContrato = String.Empty;
    public string NrContratos
    {
      get { return nrContrato; }
      set { nrContrato = value; }
    }

    private string dataHora = String.Empty;
    /// <summary>
    /// Returns the stored text reformatted as day/month/year with hours and minutes, where "/"
    /// becomes the current culture's date separator. Empty or unparseable text yields
    /// DateTime.MinValue in that format. Use DataHoraString to read the stored text itself.
    /// </summary>
    public string DataHora
    {
      get 
      { 
        return this.ConverteFormataData(dataHora, true); 
      }
      set { dataHora = value; }
    }

    private string segmento = String.Empty;
    public string Segmento
    {
      get { return segmento; }
      set { segmento = value; }
    }

    private string vlrSolicitado = String.Empty;
    public string VlrSolicitado
    {
      get 
      {         
        // Reformatted on every read, so reading and writing the value back stores the formatted
        // text. This still parses under the same culture, because double.TryParse accepts group
        // separators by default.
        return this.ConverteFormataMonetario(vlrSolicitado); 
      }
      set { vlrSolicitado = value; }
    }

    private string qtdParcelas = String.Empty;
    public string QtdParcelas
    {
      get { return qtdParcelas; }
      set { qtdParcelas = value; }
    }

    private string vlrParcela = String.Empty;
    public string VlrParcela
    {
      get 
      { 
        return this.ConverteFormataMonetario(vlrParcela); 
      }
      set { vlrParcela = value; }
    }

    private string maiorAtraso = String.Empty;
    public string MaiorAtraso
    {
      get { return maiorAtraso; }
      set { maiorAtraso = value; }
    }

    private string regional = String.Empty;
    public string Regional
    {
      get { return regional; }
      set { regional = value; }
    }

    private string modelo = String.Empty;
    public string Modelo
    {
      get { return modelo; }
      set { modelo = value; }
    }

    private string loja = String.Empty;
    public string Loja
    {
      get { return loja; }
      set { loja = value; }
    }

    private string anoModelo = String.Empty;
    public string AnoModelo
    {
      get { return anoModelo; }
      set { anoModelo = value; }
    }

    private string tpLiquidacao = String.Empty;
    public string TpLiquidacao
    {
      get { return tpLiquidacao; }
      set { tpLiquidacao = value; }
    }

    private string produto = String.Empty;
    public string Produto
    {
      get { return produto; }
      set { produto = value; }
    }

    private string ltv = String.Empty;
    public string LTV
    {
      get { return ltv; }
      set { ltv = value; }
    }

    private string dataLiberacao = String.Empty;
    public string DataLiberacao
    {
      get 
      { 
        return this.ConverteFormataData(dataLiberacao, false);
      }
      set { dataLiberacao = value; }
    }

    private string operacao = String.Empty;
    public string Operacao
    {
      get { return operacao; }
      set { operacao = value; }
    }

    /// <summary>
    /// Holds the enum's zero value until assigned.
    /// </summary>
    private JDEnum.SituacaoContrato sitContrato;
    public JDEnum.SituacaoContrato SitContrato
    {
      get { return sitContrato; }
      set { sitContrato = value; }
    }

    private string saldoDevedor = String.Empty;
    public string SaldoDevedor
    {
      get 
      { 
        return ConverteFormataMonetario(saldoDevedor);
      }
      set { saldoDevedor = value; }
    }

    /// <summary>
    /// Null until assigned.
    /// </summary>
    private DadosParcelasContratos dadosParcelas;
    public DadosParcelasContratos DadosParcelas
    {
      get { return dadosParcelas; }
      set { dadosParcelas = value; }
    }

    /// <summary>
    /// Reads and writes the same field as DataHora, but without formatting, so setting either one
    /// replaces the source of the other.
    /// </summary>
    public string DataHoraString 
    {
          get
          {
              return dataHora;
          }
          set
          {
              dataHora = value;
          }
      }

    /// <summary>
    /// TryParse uses the current culture and leaves the value at 0 on failure. Under en-US,
    /// "1234567.891" gives "1,234,567.89" and "abc" gives "0.00". Under pt-BR, "1234567,891" gives
    /// "1.234.567,89", because the format's "," and "." take the culture's group and decimal
    /// symbols.
    /// </summary>
    private string ConverteFormataMonetario(string pValor)
    {
      double valorMonetario;
      double.TryParse(pValor, out valorMonetario);

      return valorMonetario.ToString("###,###,##0.00");
    }

    /// <summary>
    /// The parse result is ignored, so empty or unparseable input formats DateTime.MinValue.
    /// Parsing follows the current culture, so the same stored text can give a different date, or
    /// MinValue, under another culture.
    /// </summary>
    private string ConverteFormataData(string pData, bool incluiHorario)
    {
      DateTime data;
      DateTime.TryParse(pData, out data);

      if (!incluiHorario)
        return data.ToString("dd/MM/yyyy");
      else
        return data.ToString("dd/MM/yyyy HH:mm");
    }
  }

  /// <summary>
  /// Adds no members to List; it only gives the collection its own serializable type name.
  /// </summary>
  [Serializable]
  public class DadosContratosAtivosLiquidados : List<DadoContratoAtivoLiquidado> { }

  [Serializable]
  public class DadosParcelasContratos : List<DadoParcelaContrato> { }
  [Serializable]
  public class DadoParcelaContrato
  {
    private string nrParcela = String.Empty;
    public string NrParcela
    {
      get { return nrParcela; }
      set { nrParcela = value; }
    }

    private string dtVencimento = String.Empty;
    public string DtVencimento
    {
      get 
      { 
        return this.ConverteFormataData(dtVencimento, false); 
      }
      set { dtVencimento = value; }
    }

    private string vlrPago = String.Empty;
    public string VlrPago
    {
      get 
      { 
        return this.ConverteFormataMonetario(vlrPago); 
      }
      set { vlrPago = value; }
    }

    private string encargos = String.Empty;
    public string Encargos
    {
      get 
      { 
        return this.ConverteFormataMonetario(encargos); 
      }
      set { encargos = value; }
    }

    private string descontos = String.Empty;
    public string Descontos
    {
      get 
      { 
        return this.ConverteFormataMonetario(descontos); 
      }
      set { descontos = value; }
    }

    private string dataPgto = String.Empty;
    public string DataPagto
    {
      get 
      {         
        return this.ConverteFormataData(dataPgto, false); 
      }
      set { dataPgto = value; }
    }

    private string diasAtraso = String.Empty;
    public string DiasAtraso
    {
      get { return diasAtraso; }
      set { diasAtraso = value; }
    }

    private string diasAtenc = String.Empty;
    public string DiasAtenc
    {
      get { return diasAtenc; }
      set { diasAtenc = value; }
    }

    private string vlrParcela = String.Empty;
    public string VlrParcela
    {
      get 
      { 
        return this.ConverteFormataMonetario(vlrParcela); 
      }
      set { vlrParcela = value; }
    }

    private string saldoCurva = String.Empty;
    public string SaldoCurva
    {
      get 
      { 
        return this.ConverteFormataMonetario(saldoCurva); 
      }
      set { saldoCurva = value; }
    }

    private string ConverteFormataMonetario(string pValor)
    {
      double valorMonetario;
      double.TryParse(pValor, out valorMonetario);

      return valorMonetario.ToString("###,###,##0.00");
    }

    private string ConverteFormataData(string pData, bool incluiHorario)
    {
      // Unlike the contract's date helper, null or empty input returns an empty string, so an
      // instalment with no payment or due date shows blank. Text that is not empty but cannot be
      // parsed still formats DateTime.MinValue.
      if (string.IsNullOrEmpty(pData))
        return string.Empty;

      DateTime data;
      DateTime.TryParse(pData, out data);

      if (!incluiHorario)
        return data.ToString("dd/MM/yyyy");
      else
        return data.ToString("dd/MM/yyyy HH:mm");
    }
  }

  [Serializable]
  public class DadosGridOutrasProposta : List<DadoGridOutrasProposta> { }

  [Serializable]
  public class DadoGridOutrasProposta
  {    private string dataHora = String.Empty;
    /// <summary>
    /// Unlike the contract's DataHora, this returns the stored text unchanged. The queue and
    /// analysis times below are also passed through as given.
    /// </summary>
    public string DataHora
    {
      get { return dataHora; }
      set { dataHora = value; }
    }

    private string entradaFila = String.Empty;
    public string EntradaFila
    {
      get { return entradaFila; }
      set { entradaFila = value; }
    }

    private string saidaFila = String.Empty;
    public string SaidaFila
    {
      get { return saidaFila; }
      set { saidaFila = value; }
    }

    private string entradaAnalise = String.Empty;
    public string EntradaAnalise
    {
      get { return entradaAnalise; }
      set { entradaAnalise = value; }
    }

    private string saidaAnalise = String.Empty;
    public string SaidaAnalise
    {
      get { return saidaAnalise; }
      set { saidaAnalise = value; }
    }

    private string horarioInicioGA = String.Empty;
    public string HorarioInicioGA
    {
      get { return horarioInicioGA; }
      set { horarioInicioGA = value; }
    }

    private string horarioFimGA = String.Empty;
    public string HorarioFimGA
    {
      get { return horarioFimGA; }
      set { horarioFimGA = value; }
    }

    private string tempoFila = String.Empty;
    public string TempoFila
    {
      get { return tempoFila; }
      set { tempoFila = value; }
    }

    private string tempoAnalise = String.Empty;
    public string TempoAnalise
    {
      get { return tempoAnalise; }
      set { tempoAnalise = value; }
    }

    private string tempoResposta = String.Empty;
    public string TempoResposta
    {
      get { return tempoResposta; }
      set { tempoResposta = value; }
    }

    private string nrProposta = String.Empty;
    public string NrProposta
    {
      get { return nrProposta; }
      set { nrProposta = value; }
    }

    private string tipo = String.Empty;
    public string Tipo
    {
      get { return tipo; }
      set { tipo = value; }
    }

    private string vlrSolicitado = String.Empty;
    public string VlrSolicitado
    {
      get 
      { 
        return this.ConverteFormataMonetario(vlrSolicitado); 
      }
      set { vlrSolicitado = value; }
    }

    private string ltv = String.Empty;
    public string LTV
    {
      get { return ltv; }
      set { ltv = value; }
    }

    private string score = String.Empty;
    public string Score
    {
      get { return score; }
      set { score = value; }
    }

    private string regional = String.Empty;
    public string Regional
    {
      get { return regional; }
      set { regional = value; }
    }

    private string origem = String.Empty;
    public string Origem
    {
      get { return origem; }
      set { origem = value; }
    }

    private string produto = String.Empty;
    public string Produto
    {
      get { return produto; }
      set { produto = value; }
    }

    private string proponente = String.Empty;
    public string Proponente
    {
      get { return proponente; }
      set { proponente = value; }
    }

    private string analista = String.Empty;
    public string Analista
    {
      get { return analista; }
      set { analista = value; }
    }

    private string status = String.Empty;
    public string Status
    {
      get { return status; }
      set { status = value; }
    }

    private string situacao = String.Empty;
    public string Situacao
    {
      get { return situacao; }
      set { situacao = value; }
    }

    /// <summary>
    /// Behaves the same as the contract helper: unparseable text reads as zero with two decimals in
    /// the current culture.
    /// </summary>
    private string ConverteFormataMonetario(string pValor)
    {
      double valorMonetario;
      double.TryParse(pValor, out valorMonetario);

      return valorMonetario.ToString("###,###,##0.00");
    }
  }

}
