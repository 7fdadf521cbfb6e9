/*
 * Exposes a storage's array of cells, each holding a count.
 */
using Containers.Models;

namespace Containers {

    public interface IStorage {
        Cell[] Cells { get; }
    }
}
