/*
 * Fills one entry of the battle result screen: a player's name and colour, plus 3D models of the
 * winning heroes shown inside UI slots. InitDependencies must run before Init, since Init reads
 * the battle config and hero view service that it stores. Init pairs heroes with mesh slots by
 * index, loads each hero's skinned prefab, parents it under the slot's 3D anchor and hands its
 * renderer to the slot's UI mesh. AddWinnerName extends the name when the win is shared.
 */
using System.Collections.Generic;
using snake.gameconfig;
using snake.model;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BattleResultElement : MonoBehaviour 
{
    BattleConfigHandler             battleConfigHandler;
    PlayerHeroViewService           playerViewService;
    UserProfile                     localPlayer;
    
    public Image backgroundImage;
    public TextMeshProUGUI nameText;
    public Image clanIcon;
    public MeshUIPair[] meshUIPairs;
	
    [System.Serializable]
    public class MeshUIPair
    {
        public Transform        meshPosition3D;
        public UIMeshAnimated   uiMesh;
    }
    
    public void InitDependencies(BattleContext battleContext)
    {
        battleConfigHandler = battleContext.battleRepositoryFactory.battleConfigHandler;
        playerViewService = battleContext.globalContext.playerViewService;
        localPlayer = battleContext.userProfile;
    }
	
    public void Init(string playerName, string colorHex, List<BattlePlayerInitHeroTO> winnerHeroes)
    {
        nameText.text = playerName;
        nameText.color = ColorX.FromHex(colorHex);
        backgroundImage.color = ColorX.FromHex(colorHex);
        
        // Stops at the shorter list, so with 3 slots and 2 heroes the third slot is left as it is;
        // null slots are skipped.
        for (int i = 0; i < meshUIPairs.Length && i < winnerHeroes.Count; i++)
        {
            if (meshUIPairs[i] != null)
            {
                BattlePlayerInitHeroTO heroTO = winnerHeroes[i];
                HeroTemplate heroTemplate = battleConfigHandler.config.HeroById(heroTO.heroTemplateId);
                
                GameObject prefab = playerViewService.LoadHeroPrefab(heroTemplate, heroTO.skinId);
                if (prefab != null)
                {
                    // Each call creates new model instances; none are removed here.
                    GameObject charObj = Instantiate<GameObject>(prefab);
                    // Passing false keeps the prefab's local position, rotation and scale relative
                    // to the anchor instead of its world values.
                    charObj.transform.SetParent(meshUIPairs[i].meshPosition3D, false);
							
                    SkinnedMeshRenderer skinRenderer = charObj.GetComponentInChildren<SkinnedMeshRenderer>();
                    if(skinRenderer != null)
                    {
                        Vector3 charObjScale = charObj.transform.localScale;
                        Canvas canvas = transform.root.GetComponentInChildren<Canvas>();
                        // Only z is replaced by the canvas scale factor; with a scale factor of 2
                        // a (1,1,1) model becomes (1,1,2).
                        charObjScale.z = canvas.scaleFactor;
                        charObj.transform.localScale = charObjScale;
                        
						
                        Animator animator = charObj.GetComponent<Animator>();
                        // AlwaysAnimate keeps the animator updating even when the renderer is
                        // culled by a camera, since the model is drawn through the UI mesh.
                        animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
						
                        meshUIPairs[i].uiMesh.SetSkinnedMeshRenderer(skinRenderer);
                        meshUIPairs[i].uiMesh.UseTargetRendererTexture();
                        meshUIPairs[i].meshPosition3D.rotation = Quaternion.identity; //ResetTransform...
                    }
                }
            }
        } 
    }

    public void AddWinnerName(string playerName)
    {
        // For "A" followed by AddWinnerName("B") the label reads "A & B".
        nameText.text += " & " + playerName;
    }
}
