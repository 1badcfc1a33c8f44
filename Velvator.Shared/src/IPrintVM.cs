/*
 * Exposes a settable Print action that receives an IPrintData job.
 */
using System;

namespace Velvator.Shared
{
    public interface IPrintVM
    {
        Action<IPrintData> Print { get; set; }
    }
}
