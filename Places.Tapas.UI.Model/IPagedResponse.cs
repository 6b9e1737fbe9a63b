/*
 * Carries one page of items together with a separate VirtualCount value.
 */
using System;
using System.Collections.Generic;

namespace Places.Tapas.UI.Model
{
    public interface IPagedResponse<T>
    {
        IEnumerable<T> Items { get; }
        Int32 VirtualCount { get; }
    }
}
