/*
 * Player save data; PlayerManager writes its Dublon count as JSON.
 */
namespace Save.Models {

    public class PlayerJson {
        public int Dublon { get; set; }
    }
}
