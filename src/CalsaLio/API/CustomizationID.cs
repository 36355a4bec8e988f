/*
 * A serializable pair of a category and an item string that identifies one cosmetic item.
 */
using System;

namespace CalsaLio.API
{
    /// <summary>
    /// Идентификатор элемента кастомизации - к напимер пресет или продвинутый сет уровней
    /// Используется для разблокировки предметов в магазине, изменения активного предмета и пр.
    /// </summary>
    [Serializable]
    public class CustomizationID
    {
        /// <summary>
        /// Идентификатор категории, например: Preset
        /// </summary>
        public string categoryID;
        
        /// <summary>
        /// Идентификатор элемента в категории, например: Hearts, Hexagon и пр.
        /// </summary>
        public string itemID;

        /// <summary>
        /// Leaves both fields null until they are assigned.
        /// </summary>
        public CustomizationID()
        {
        }

        public CustomizationID(string categoryID, string itemID)
        {
            this.categoryID = categoryID;
            this.itemID = itemID;
        }

        /// <summary>
        /// Проверяет, является переданный элемент таким же идентификатором
        /// </summary>
        /// <param name="other">Элемент, который необходимо проверить</param>
        /// <returns>True - Если идентификаторы идентичны, False - В противном случае</returns>
        public bool Equals(CustomizationID other)
        {
            // Compares both strings by value, so two null fields count as equal. This is an
            // overload, not an override of object.Equals, so == and hashed collections still
            // compare references.
            return categoryID == other.categoryID && itemID == other.itemID;
        }

        public override string ToString()
        {
            // For example, it produces "Category: Preset; Item: Hearts".
            return $"Category: {categoryID}; Item: {itemID}";
        }
    }
}
