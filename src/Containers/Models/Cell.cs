/*
 * One storage cell, holding only an integer count.
 */
namespace Containers.Models {

    public class Cell {
        public int Count;
    }
}
