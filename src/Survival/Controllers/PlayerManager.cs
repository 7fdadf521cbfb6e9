/*
 * Loads player data from a JSON file on first request and caches it; SaveData writes the cached
 * data back and then runs the callback.
 */
using Save.Models;
using System;
using System.IO;
using System.Text.Json;

namespace Survival.Controllers {

    public class PlayerManager {
        private readonly string _path;
        private PlayerJson _player;

        public PlayerManager(string path) {
            _path = path;
        }

        public PlayerJson GetPlayerJson() {
            if (_player == null)
                _player = File.Exists(_path) ? JsonSerializer.Deserialize<PlayerJson>(File.ReadAllText(_path)) : new PlayerJson();
            return _player;
        }

        public void SaveData(Action callback) {
            File.WriteAllText(_path, JsonSerializer.Serialize(GetPlayerJson()));
            callback?.Invoke();
        }
    }
}
