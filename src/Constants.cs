/*
 * Holds the game-wide settings read by the modes and the store: service keys, bundle names, mode
 * limits, scoring, prices, coin packages, ball and shirt upgrade tables, the curl rate and the
 * settings server addresses. Several are plain static fields, so other code can change them at
 * runtime. BEAT_THE_CLOCK_TIME sets the 60 s countdown used by BeatTheClock.
 */
using UnityEngine;

/*
 * Classe responsavel por conter constantes para o jogo.
 */
public static class Constants {
    /** Chartboost keys */
    public static readonly string ChartBoostAppID = "YOUR_CHARTBOOST_APP_ID";
    public static readonly string ChartBoostAppSignature = "YOUR_CHARTBOOST_APP_SIGNATURE";

    // TAPJOY ID
    public static readonly string TapJoyID = "YOUR_TAPJOY_APP_ID";
    public static readonly string TapJoySecretID = "YOUR_TAPJOY_SECRET_KEY";

    // Constantes do IAP

    public static readonly string AndroidPublicKey = "YOUR_ANDROID_PUBLIC_KEY";

    //TWITTER KEYS
    public static readonly string TwitterConsumerKey = "YOUR_TWITTER_CONSUMER_KEY";
    public static readonly string TwitterConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET";

    //FACEBOOK KEYS 
    public static readonly string FacebookAppId = "YOUR_FACEBOOK_APP_ID";
    public static readonly string FacebookAppSecret = "YOUR_FACEBOOK_APP_SECRET";








    /** 
     * Constantes referentes ao projeto
     * PROJECT.... -> nome do jogo
     * BUNBUNDLE -> refere-se ao bundle da loja
     * BUNDLEIDENTITFIER -> relativo ao bundle na qual as publicidades irao direcionar.
     **/ 
    public static readonly string ProjectName = "soccerfreekicksdeluxe";
    public static readonly string BundlePrefix = "com.galdatro.";
    /// <summary>
    /// Static initializers run in declaration order. BundlePrefix and ProjectName must stay above
    /// this line, or it would be built from nulls.
    /// </summary>
    public static readonly string BundleIdentifier = BundlePrefix + ProjectName;


    // Demorara 2 segundos para reiniciar o jogo apos o fim da partida
    public static float TimeToRestart = 2.0f;

    // Tempo que demoram para mostrar um popup de instrucao
    public static float TimeToShowTutorial = 0.5f;

    // Quantidade maxima de chutes 5 para BeatTheWall e TwoPlayers
    public static int BEAT_THE_WALL_MAX_KICKS = 5;

    /// <summary>
    /// BeatTheWall ends the match once ScorePlayer01.Kicks reaches BEAT_THE_WALL_MAX_KICKS.
    /// </summary>
    public static int TWO_PLAYERS_MAX_KICKS = 5;

    // TIme a acrescentar no beat the clock
    public static int BEAT_THE_CLOCK_TIME = 60;


    // Para ganhar 10 moedas deve se ter 100 pontos
    public static int SCORE_TO_COINS_RATE = 10;


    /*Pontuacao do beat the wall*/
    public static int TOP_CORNER_SCORE = 1000;
    /// <summary>
    /// Score values run from the top corner down to the bottom middle. A top corner is worth as
    /// much as 40 bottom-middle goals.
    /// </summary>
    public static int BOTTOM_CORNER_SCORE = 100;
    public static int TOP_MIDDLE_SCORE = 50;
    public static int BOTTOM_MIDDLE_SCORE = 25;

    /** Catalago de precos da loja */
    public static readonly int PRICE_TwoPlayersMode = 15000;
    /// <summary>
    /// Prices in coins. The _STRING fields below give display text for all of them except the ball
    /// and shirt levels.
    /// </summary>
    public static readonly int PRICE_SuddenDeath = 4000;
    public static readonly int PRICE_BeatTheClock = 10000;
    public static readonly int PRICE_ExtraKicks = 7000;
    public static readonly int PRICE_ExtraTime = 7000;
    public static readonly int PRICE_ExtraBalls = 2500;
    public static readonly int PRICE_BonusBallLevel = 150;
    public static readonly int PRICE_ShirtLevel = 425;
    public static readonly int PRICE_NoAds = 40000;

    /// <summary>
    /// Display text uses a dot to group thousands, so 15000 shows as 15.000.
    /// </summary>
    public static readonly string PRICE_TwoPlayersMode_STRING = "15.000";
    public static readonly string PRICE_SuddenDeath_STRING = "4.000";
    public static readonly string PRICE_BeatTheClock_STRING = "10.000";
    public static readonly string PRICE_ExtraKicks_STRING = "7.000";
    public static readonly string PRICE_ExtraTime_STRING = "7.000";
    public static readonly string PRICE_ExtraBalls_STRING = "2.500";
    public static readonly string PRICE_NoAds_STRING = "40000";

    /**
     * Pacotes de moedas para compra
     */
	public static readonly int LOOT_COINS_PACKAGE_01 = 5000;
	/// <summary>
	/// Coins granted by each purchasable pack. The special offer gives as many as pack 04.
	/// </summary>
	public static readonly int LOOT_COINS_PACKAGE_02 = 20000;
	public static readonly int LOOT_COINS_PACKAGE_03 = 50000;
	public static readonly int LOOT_COINS_PACKAGE_04 = 100000;
	public static readonly int LOOT_COINS_PACKAGE_SPECIAL_OFFER = 100000;

    /// <summary>
    /// Store product identifiers. Pack 04 also has a separate deluxe identifier.
    /// </summary>
    public static readonly string ID_COINS_PACKAGE_01 = "coinspackage_01";
    public static readonly string ID_COINS_PACKAGE_02 = "coinspackage_02";
    public static readonly string ID_COINS_PACKAGE_03 = "coinspackage_03";
    public static readonly string ID_COINS_PACKAGE_04 = "coinspackage_04";
	public static readonly string ID_COINS_PACKAGE_04_DELUXE = "coinspackage_04_deluxe";
	public static readonly string ID_COINS_PACKAGE_SPECIAL_OFFER = "coinspackage_special_offer";

	/// <summary>
	/// Built at class initialization from the LOOT values above, for example 5000 Coins Package.
	/// These must stay after those fields, or they would read 0.
	/// </summary>
	public static readonly string COINS_PACKAGE_01_DESC = LOOT_COINS_PACKAGE_01 + " Coins Package";
	public static readonly string COINS_PACKAGE_02_DESC = LOOT_COINS_PACKAGE_02 + " Coins Package";
	public static readonly string COINS_PACKAGE_03_DESC = LOOT_COINS_PACKAGE_03 + " Coins Package";
	public static readonly string COINS_PACKAGE_04_DESC = LOOT_COINS_PACKAGE_04 + " Coins Package";
	public static readonly string COINS_PACKAGE_SPECIAL_OFFER_DESC = LOOT_COINS_PACKAGE_SPECIAL_OFFER + " Coins Package";

    /**
     * Bonus relativo a velocidade da bola quando o usario compra ela
     * */
    public static float[] ballLevelLoot = new float[] { 1f, 1.1f, 1.2f, 1.3f, 1.4f, 1.5f, 1.6f, 1.7f};

    /**
     * Quantidade de pontos extras quando o usuario comprou a camisa
     * */
    public static int[] shirtLevelLoot = new int[] { 10, 15, 20, 30, 40};
    /// <summary>
    /// Highest upgrade levels. They match the last indexes of ballLevelLoot (8 entries) and
    /// shirtLevelLoot (5 entries).
    /// </summary>
    public static readonly int MAX_BALL_LEVEL = 7;
    public static readonly int MAX_SHIRT_LEVEL = 4;

    /// <summary>
    /// On each physics step, Ball adds this times the floored sideways curl force, so a force of 15
    /// earns 7.5 points per step.
    /// </summary>
    public static readonly float CURLING_POINTS_PER_FRAME = 0.5f;

    /// <summary>
    /// FacebookAgent reads this to pick the post message, link and title.
    /// </summary>
    public static readonly bool isPaid = true;
    public static readonly string serverSettingsURL_FREE = "http://www.gamestudio.example/config/soccer_json.txt";
    public static readonly string serverSettingsURL_PAID = "http://www.gamestudio.example/config/soccer_json_paid.txt";

    public static readonly string serverSettingsURL_FREE_iOS = "http://www.gamestudio.example/config/soccer_json_ios.txt";
    public static readonly string serverSettingsURL_PAID_iOS = "http://www.gamestudio.example/config/soccer_json_paid_ios.txt";
}
