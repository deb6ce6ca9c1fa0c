/*
 * Draws one shop row for an upgradable item from its stored level: the icon, the bonus of the next
 * level, a progress bar, and either a buy button or a sold-out state. refresh runs on Start and on
 * every OnEnable, so the row reflects purchases made elsewhere.
 */
using UnityEngine;

public class UpgradableItem : MonoBehaviour {
	
	public UpgradableItems item;

	public SpriteText multiplier;
	public PackedSprite itemImage;
	public UIProgressBar progressBar;
	public item_price price;
	
	public GameObject soldout_bkg;
	public GameObject soldout_button;
	public GameObject buy_button;
	
	void Start () {		
		refresh();
	}
	
	void OnEnable(){
		refresh();
	}
	
	public void refresh(){
		int level = GameFlowController.LoadData(item.ToString());
		
		print (item.ToString() + " " + level);
		
		if(item == UpgradableItems.BallLevel){			
			// Below the cap, the row previews the next level; for example, level 1 shows icon
			// frame 1 and ballLevelLoot[2]. At the cap it shows frame level-1 and the current
			// value, so the loot table needs MAX_BALL_LEVEL+1 entries.
			if(level < Constants.MAX_BALL_LEVEL){
				itemImage.PlayAnim(level);			
				multiplier.Text = Constants.ballLevelLoot[level+1] + "x";
				
				GameFlowController.enableGO(soldout_bkg,false);
				GameFlowController.enableGO(soldout_button,false);

				GameFlowController.enableGO(buy_button,true);

			}
			else{
				itemImage.PlayAnim(level-1);	
				multiplier.Text = Constants.ballLevelLoot[level] + "x";
								
				GameFlowController.enableGO(soldout_bkg,true);
				GameFlowController.enableGO(soldout_button,true);

				GameFlowController.enableGO(buy_button,false);
			}
			
			// The cast avoids integer division: level 2 with a cap of 4 gives 0.5, not 0.
			progressBar.Value = (float)level/Constants.MAX_BALL_LEVEL;
		}
		else if(item == UpgradableItems.ShirtLevel){
			if(level < Constants.MAX_SHIRT_LEVEL){
				itemImage.PlayAnim(level);			
				multiplier.Text = Constants.shirtLevelLoot[level+1] + "%";
					
				GameFlowController.enableGO(soldout_bkg,false);
				GameFlowController.enableGO(soldout_button,false);

				GameFlowController.enableGO(buy_button,true);
			}
			else{
				itemImage.PlayAnim(level-1);	
				multiplier.Text = Constants.shirtLevelLoot[level] + "%";
				
				GameFlowController.enableGO(soldout_bkg,true);
				GameFlowController.enableGO(soldout_button,true);

				GameFlowController.enableGO(buy_button,false);
			}
			
			progressBar.Value = (float)level/Constants.MAX_SHIRT_LEVEL;
		}

		price.refresh();
	}
}
