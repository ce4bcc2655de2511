/*
 * A popup for choosing an alliance icon, titled from a localisation key, whose default icon id is
 * null.
 */
using UnityEngine;
using snake.gameconfig;
using snake.game.model;

public class AllianceIconSelectionPopup : IconSelectionPopup {

    protected override string defaultIconId {
        get {
            return null;
        }
    }
    protected override string GetTitle () {
        return localisationRepository.GetTranslation("Title_AllianceSelectionPopup");
    }
}
