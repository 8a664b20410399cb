using System.Collections.Generic;

namespace Slots.Common.Machines
{
    /// <summary>
    /// The assets batch list the server answers.
    /// </summary>
    public class RemotePackageList
    {
        public List<RemotePackage> packages { get; set; }
    }
}
