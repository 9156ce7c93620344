/*
 * Asks the player to rate the game on every third call to TryToShow, until they pick Never. Never
 * stores a PlayerPrefs key that stops the prompt for good, while Yes and Later leave it to come
 * back.
 */
using System.Collections.Generic;
using UnityEngine;

public static class RateGamePopup {
    private const int ShowAfterCounter = 3;

    private const string ShowVar = "RateGamePopup.Show";

    /// <summary>
    /// Counts down from three: the first and second calls return false, and the third shows the
    /// popup, returns true and resets the counter to three.
    /// </summary>
    private static int _counter = ShowAfterCounter;

    public static bool TryToShow() {
        if (!PlayerPrefs.HasKey(ShowVar)) {
            _counter--;
            if (_counter <= 0) {
                _counter = ShowAfterCounter;
                string title = "Rating";
                string message = "Do you like the game?\nPlease rate it!";
                List<ButtonInfo> buttons = new List<ButtonInfo> {
                    new ButtonInfo("Yes", IPlatform.Instance.OpenGamePage),
                    new ButtonInfo("Later", null),
                    new ButtonInfo("Never", () => PlayerPrefs.SetInt(ShowVar, 0)),
                };
                MessagePopup.Show(title, message, buttons);
                return true;
            }
        }
        return false;
    }
}
