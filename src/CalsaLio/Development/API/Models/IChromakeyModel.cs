/*
 * Developer setting for chroma key: an on/off flag and the color to use.
 */
using UnityEngine;

namespace CalsaLio.Development.API.Models {
    public interface IChromakeyModel {
        bool IsEnabled { get; set; }
        Color Color { get; set; }
    }
}
