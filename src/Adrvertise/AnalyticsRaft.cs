using UnityEngine;

namespace Adrvertise {

    // No analytics service can be had here, so each event is written to the log.
    public class AnalyticsRaft {
        private int _spent;

        public void OnDublonAdd(string placement) {
            Debug.Log("Analytics: dublon_add " + placement);
        }

        public void OnDublonSubstract(string placement) {
            Debug.Log("Analytics: dublon_subtract " + placement);
        }

        public void PlayerSpend20Coins(int value) {
            if (_spent < 20 && (_spent += value) >= 20)
                Debug.Log("Analytics: player_spend_20_coins");
        }
    }
}
