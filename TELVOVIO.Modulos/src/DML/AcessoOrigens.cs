/*
 * Groups several access-by-origin settings into one serializable object. Each setting lives in its
 * own field and is exposed through a property that creates an empty instance the first time it is
 * read, so a read never returns null. AcessoOrigem0 to AcessoOrigem4 each pair a PossuiAcesso flag
 * with a list of origin strings, and that list is also created on first read. Callers can
 * therefore write acessos.AcessoOrigem1.Origens.Add(x) with no null checks. Assigning null to any
 * of these properties only clears the field, and the next read builds a fresh, empty object.
 */
using System;
using System.Collections.Generic;

namespace TELVOVIO.Modulos.DML
{
  /// <summary>
  /// Because the class is Serializable, every field is written, including child objects never read
  /// and so still null. After deserialization the getters create those again on first access.
  /// </summary>
  [Serializable]
  public class AcessoOrigens
  {
    private AcessoOrigem0 acessoOrigem0;
    public AcessoOrigem0 AcessoOrigem0
    {
       get 
      { 
        // The first read stores a new instance in the field, so later reads return that same
        // object and changes made through it stay in this container.
        if (acessoOrigem0 == null) acessoOrigem0 = new 
            AcessoOrigem0();
        return acessoOrigem0; 
      }
      set { acessoOrigem0 = value; }
    }

    private AcessoOrigem1 acessoOrigem1;
    public AcessoOrigem1 AcessoOrigem1
    {
       get 
      { 
        if (acessoOrigem1 == null) acessoOrigem1 = new 
            AcessoOrigem1();
        return acessoOrigem1; 
      }
      set { acessoOrigem1 = value; }
    }
    private AcessoOrigem2 acessoOrigem2;
    public AcessoOrigem2 AcessoOrigem2
    {
       get 
      { 
        if (acessoOrigem2 == null) acessoOrigem2 = new 
            AcessoOrigem2();
        return acessoOrigem2; 
      }
      set { acessoOrigem2 = value; }
    }
    private AcessoOrigem3 acessoOrigem3;
    public AcessoOrigem3 AcessoOrigem3
    {
       get 
      { 
        if (acessoOrigem3 == null) acessoOrigem3 = new 
            AcessoOrigem3();
        return acessoOrigem3; 
      }
      set { acessoOrigem3 = value; }
    }
    private AcessoOrigem4 acessoOrigem4;
    public AcessoOrigem4 AcessoOrigem4
    {
       get 
      { 
        if (acessoOrigem4 == null) acessoOrigem4 = new 
            AcessoOrigem4();
        return acessoOrigem4; 
      }
      set { acessoOrigem4 = value; }
    }
    private AcessoOrigem5 acessoOrigem5;
    public AcessoOrigem5 AcessoOrigem5
    {
       get 
      { 
        if (acessoOrigem5 == null) acessoOrigem5 = new 
            AcessoOrigem5();
        return acessoOrigem5; 
      }
      set { acessoOrigem5 = value; }
    }
    private AcessoOrigem6 acessoOrigem6;
    public AcessoOrigem6 AcessoOrigem6
    {
       get 
      { 
        if (acessoOrigem6 == null) acessoOrigem6 = new 
            AcessoOrigem6();
        return acessoOrigem6; 
      }
      set { acessoOrigem6 = value; }
    }
    private AcessoOrigem3O acessoOrigem3O;
    public AcessoOrigem3O AcessoOrigem3O
    {
      get 
      { 
        if (acessoOrigem3O == null) acessoOrigem3O = new 
          AcessoOrigem3O();
        return acessoOrigem3O; 
      }
      set { acessoOrigem3O = value; }
    }

  }

  [Serializable]
  public class AcessoOrigem0
  {
    /// <summary>
    /// Defaults to false, so an entry created lazily grants nothing until it is set.
    /// </summary>
    private bool possuiAcesso;
    public bool PossuiAcesso
    {
      get { return possuiAcesso; }
      set { possuiAcesso = value; }
    }

    private List<string> origens;
     public List<string> Origens
    {
      get
      {
        // Created on first read like the parent properties, so Origens.Add works on a fresh
        // object. Assigning null only clears the list until the next read.
        if (origens == null) origens = new List<string>();
        return origens; 
      }
      set { origens = value; }
    }
  }

  [Serializable]
  public class AcessoOrigem1
  {
    private bool possuiAcesso;
    public bool PossuiAcesso
    {
      get { return possuiAcesso; }
      set { possuiAcesso = value; }
    }

    private List<string> origens;
     public List<string> Origens
    {
      get
      {
        if (origens == null) origens = new List<string>();
        return origens; 
      }
      set { origens = value; }
    }
  }

  [Serializable]
  public class AcessoOrigem2
  {
    private bool possuiAcesso;
    public bool PossuiAcesso
    {
      get { return possuiAcesso; }
      set { possuiAcesso = value; }
    }

    private List<string> origens;
     public List<string> Origens
    {
      get
      {
        if (origens == null) origens = new List<string>();
        return origens; 
      }
      set { origens = value; }
    }

  }

  [Serializable]
  public class AcessoOrigem3
  {
    private bool possuiAcesso;
    public bool PossuiAcesso
    {
      get { return possuiAcesso; }
      set { possuiAcesso = value; }
    }

    private List<string> origens;
     public List<string> Origens
    {
      get
      {
        if (origens == null) origens = new List<string>();
        return origens; 
      }
      set { origens = value; }
    }
  }

  [Serializable]
  public class AcessoOrigem4
  {
    private bool possuiAcesso;
    public bool PossuiAcesso
    {
      get { return possuiAcesso; }
      set { possuiAcesso = value; }
    }

    private List<string> origens;
     public List<string> Origens
    {
      get
      {
        if (origens == null) origens = new List<string>();
        return origens; 
      }
      set { origens = value; }
    }
  }
}
