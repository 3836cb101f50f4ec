using System;
using System.ComponentModel;

namespace TELVOVIO.Modulos.DML
{
    public static class EnumUtil
    {
        /// <summary>
        /// Retorna o texto do atributo Description do item do enum; sem o atributo, o nome do item.
        /// </summary>
        public static string RetornarEnumItemDescricaoFormatada(Enum pItem)
        {
            var _campo = pItem.GetType().GetField(pItem.ToString());
            var _atributo = _campo == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(_campo, typeof(DescriptionAttribute));
            return _atributo == null ? pItem.ToString() : _atributo.Description;
        }
    }
}
