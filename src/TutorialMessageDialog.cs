/*
 * A battle dialog that shows one localised line of text. InitDependencies must supply the
 * repository before SetText is called, because SetText looks up the translation through it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TutorialMessageDialog : BattleUIDialog {

  private LocalisationRepository localisationRepository;

  [SerializeField]
  private TextMeshProUGUI textLabel;

  /// <summary>
  /// This overrides Awake without calling base.Awake, so none of the base dialog's Awake setup
  /// runs.
  /// </summary>
  protected override void Awake() {
    // no need for animations and stuff in base dialog
  }

  public override void InitDependencies(BattleContext battleContext) {

    this.localisationRepository = battleContext.globalContext.localisationRepository;
  }

  public void SetText(string textTranslationId) {
    var translation = localisationRepository.GetTranslation(textTranslationId);
    textLabel.text = translation;
  }

  public override bool IsCloseByDestroy() {
    return true;
  }

  public override string GetDialogID() {
    return "TutorialMsgDialog";
  }
}
