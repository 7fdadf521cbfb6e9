/*
 * Plain IStorage whose cell array is set from outside.
 */
using Containers.Models;

namespace Containers {

    public class Storage : IStorage {
        public Cell[] Cells { get; set; }
    }
}
