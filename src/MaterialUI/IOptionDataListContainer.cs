/*
 * A contract for components that expose a settable OptionDataList.
 */
using UnityEngine;

namespace MaterialUI
{
    public interface IOptionDataListContainer
    {
        OptionDataList optionDataList { get; set; }
    }
}
