/*
 * Editor-created config asset that holds the list of ProductInfo entries and looks a product up
 * either by its ProductIdType or by its ProductId string.
 */
using System;
using CalsaLio.Purchases.API;
using CalsaLio.Config;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CalsaLio.Purchases.Implementation.Configs
{
    [CreateAssetMenu(fileName = "ProductsConfig.asset", menuName = "CalsaLio/Purchases/ProductsConfig")]
    public class ProductsConfig : AbstractConfig
    {
        [SerializeField] public List<ProductInfo> products;

        public ProductInfo GetProductInfo(ProductIdType productIdType)
        {
            return GetProductFirstBasedOnPredicate(p => p.idType == productIdType);
        }

        public ProductInfo GetProductInfo(string productId)
        {
            return GetProductFirstBasedOnPredicate(p => p.ProductId == productId);
        }

        /// <summary>
        /// Returns the first match, so a duplicate entry shadows any later one. A null or empty
        /// list, or no match, gives null.
        /// </summary>
        private ProductInfo GetProductFirstBasedOnPredicate(Func<ProductInfo, bool> predicate)
        {
            ProductInfo result = null;
            if (products != null && products.Count > 0)
            {
                result = products.FirstOrDefault(predicate);
            }
            return result;
        }
    }
}
