/*
 * Serializable list of IRotina items exposed through IListaRotinas, created empty or from a list.
 */
using TELVOVIO.ZALRADORPadrao.Interfaces;
using System;
using System.Collections.Generic;

namespace TELVOVIO.ZALRADORPadrao.DML
{
	[Serializable()]
	public class Rotinas : List<IRotina>, IListaRotinas
	{
		public Rotinas()
		{

		}

		/// <summary>
		/// The base constructor copies pList's items and throws ArgumentNullException when pList is
		/// null.
		/// </summary>
		public Rotinas(List<IRotina> pList):base(pList)
		{

		}
	}
}
