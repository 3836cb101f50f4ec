/*
 * Represents validity periods as a typed list of Vigencia records. Each record holds a group code,
 * start, end and movement dates, a GrupoAtivo text value and an item number.
 */
using System;
using System.Collections.Generic;

namespace TELVOVIO.Modulos.DML
{
  public class Vigencias : List<Vigencia> { }

  public class Vigencia
  {
    private string codGrupo;

    public string CodGrupo
    {
      get { return codGrupo; }
      set { codGrupo = value; }
    }
    /// <summary>
    /// DateTime fields default to DateTime.MinValue until set, so an unassigned date cannot be told
    /// apart from that value.
    /// </summary>
    private DateTime dataIni;

    public DateTime DataIni
    {
      get { return dataIni; }
      set { dataIni = value; }
    }
    private DateTime dataFim;

    public DateTime DataFim
    {
      get { return dataFim; }
      set { dataFim = value; }
    }
    private DateTime dataMov;

    public DateTime DataMov
    {
      get { return dataMov; }
      set { dataMov = value; }
    }
    private string grupoAtivo;

    public string GrupoAtivo
    {
      get { return grupoAtivo; }
      set { grupoAtivo = value; }
    }
    private int itemGrupo;

    public int ItemGrupo
    {
      get { return itemGrupo; }
      set { itemGrupo = value; }
    }
  }
}
