/*
 * Orderable item, comparable to other orderable items and exposing an integer OrderWeight.
 */
using System;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public interface IOrderableItem : IComparable<IOrderableItem>
    {
        int OrderWeight { get;}
    }
}
