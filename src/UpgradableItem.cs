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
		int ballLevel = GameFlowController.LoadData(item.ToString());
		
		print (item.ToString() + " " + ballLevel);
		
		if(item == UpgradableItems.BallLevel){			
			if(ballLevel < Constants.MAX_BALL_LEVEL){
				itemImage.PlayAnim(ballLevel);			
				multiplier.Text = Constants.ballLevelLoot[ballLevel+1] + "x";
				
				GameFlowController.enableGO(soldout_bkg,false);
				GameFlowController.enableGO(soldout_button,false);

				GameFlowController.enableGO(buy_button,true);

			}
			else{
				itemImage.PlayAnim(ballLevel-1);	
				multiplier.Text = Constants.ballLevelLoot[ballLevel] + "x";
								
				GameFlowController.enableGO(soldout_bkg,true);
				GameFlowController.enableGO(soldout_button,true);

				GameFlowController.enableGO(buy_button,false);
			}
			
			progressBar.Value = (float)ballLevel/(float)Constants.MAX_BALL_LEVEL;
		}
		else if(item == UpgradableItems.ShirtLevel){
			if(ballLevel < Constants.MAX_SHIRT_LEVEL){
				itemImage.PlayAnim(ballLevel);			
				multiplier.Text = Constants.shirtLevelLoot[ballLevel+1] + "%";
					
				GameFlowController.enableGO(soldout_bkg,false);
				GameFlowController.enableGO(soldout_button,false);

				GameFlowController.enableGO(buy_button,true);
			}
			else{
				itemImage.PlayAnim(ballLevel-1);	
				multiplier.Text = Constants.shirtLevelLoot[ballLevel] + "%";
				
				GameFlowController.enableGO(soldout_bkg,true);
				GameFlowController.enableGO(soldout_button,true);

				GameFlowController.enableGO(buy_button,false);
			}
			
			progressBar.Value = (float)ballLevel/(float)Constants.MAX_SHIRT_LEVEL;
		}

		price.refresh();
	}
}
