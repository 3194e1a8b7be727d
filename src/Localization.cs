/*
 * Holds every on-screen string for each supported language and returns the one for the language
 * GameController currently has selected. Start builds a two-level table, first by language and
 * then by text key, by running one filler method per language. It then hooks each language
 * button's press-end event to a handler that switches GameController's language and asks
 * LocalizationsController to refresh. After that, GetString lookups read the new language's table.
 * A second GetString overload builds texts from live game state, such as player name, scores and
 * level, instead of from the tables. Until Start has run, both data and instance are still null,
 * so any lookup before then fails.
 */
using UnityEngine;
using System.Collections.Generic;

public class Localization : MonoBehaviour {
    /// <summary>
    /// The outer key is the language and the inner key is the text id. Each inner table is filled
    /// by one Add method during Start, and nothing in this class changes data after that.
    /// </summary>
    private Dictionary<Language,Dictionary<Text, string>> data;
    /// <summary>
    /// Gives static access to the tables. It stays null until this component's Start has run.
    /// </summary>
    public static Localization instance;
	
	/// <summary>
	/// There is one button per language, assigned outside this script. Start subscribes to each
	/// one's EOnPressEnd, so a button left unassigned makes Start throw NullReferenceException at
	/// its subscription line, and the buttons after it stay unwired.
	/// </summary>
	public Button PL;
	public Button EN;
	public Button DE;
	public Button ES;
	public Button FR;
	public Button IT;
    public Button JA;
    public Button KO;
	public Button NL;
	public Button PT;
	public Button RU;
    public Button ZH;
	
	/// <summary>
	/// Its Text is returned as the player's name and is also passed to HighScores to find that
	/// player's best score, both in GetString(CustomText).
	/// </summary>
	public SpriteText PlayerName;

	/// <summary>
	/// data must be created first because every Add method registers its table in it. All tables
	/// are built before any button is wired, so once Start completes, a press can only select a
	/// language whose table exists. Dictionary.Add throws ArgumentException on a repeated key, so
	/// running one Add method twice, or repeating a Text key inside one, aborts Start at that
	/// point.
	/// </summary>
	private void Start () {
        data = new Dictionary<Language,Dictionary<Text,string>>();
        instance = this;
		AddEnglish();
		AddPolski();
		AddDE();
		AddES();
		AddFR();
		AddIT();
        AddJA();
        AddKO();
		AddNL();
		AddPT();
		AddRU();
		AddZH();
		// Each handler is attached with +=, so it runs once per press end. The Camera argument the
		// event supplies is ignored by every handler.
		EN.EOnPressEnd += ChangeToEN;
		PL.EOnPressEnd += ChangeToPL;
		DE.EOnPressEnd += ChangeToDE;
		ES.EOnPressEnd += ChangeToES;
		FR.EOnPressEnd += ChangeToFR;
		IT.EOnPressEnd += ChangeToIT;
        JA.EOnPressEnd += ChangeToJA;
        KO.EOnPressEnd += ChangeToKO;
		NL.EOnPressEnd += ChangeToNL;
		PT.EOnPressEnd += ChangeToPT;
		RU.EOnPressEnd += ChangeToRU;
        ZH.EOnPressEnd += ChangeToZH;
    }
	/// <summary>
	/// Every ChangeTo handler has this shape: set the language on GameController first, then call
	/// SettingUpdates. That way, anything the refresh reads from GameController.instance.language
	/// already sees the new value, whereas swapping the two calls would refresh before the switch.
	/// </summary>
	private void ChangeToPL(Camera PressedCamera){
		GameController.instance.SwitchLanguage(Language.PL);
		LocalizationsController.instance.SettingUpdates();
	}
	private void ChangeToEN(Camera PressedCamera){
		GameController.instance.SwitchLanguage(Language.EN);
		LocalizationsController.instance.SettingUpdates();
	}
	private void ChangeToDE(Camera PressedCamera){
		GameController.instance.SwitchLanguage(Language.DE);
		LocalizationsController.instance.SettingUpdates();
	}
	private void ChangeToES(Camera PressedCamera){
		GameController.instance.SwitchLanguage(Language.ES);
		LocalizationsController.instance.SettingUpdates();
	}
	private void ChangeToFR(Camera PressedCamera){
		GameController.instance.SwitchLanguage(Language.FR);
		LocalizationsController.instance.SettingUpdates();
	}
	private void ChangeToIT(Camera PressedCamera){
		GameController.instance.SwitchLanguage(Language.IT);
		LocalizationsController.instance.SettingUpdates();
	}
    /// <summary>
    /// Same two-step order as the other handlers, here selecting Japanese.
    /// </summary>
    private void ChangeToJA(Camera PressedCamera) {
        GameController.instance.SwitchLanguage(Language.JA);
        LocalizationsController.instance.SettingUpdates();
    }
    private void ChangeToKO(Camera PressedCamera) {
        GameController.instance.SwitchLanguage(Language.KO);
        LocalizationsController.instance.SettingUpdates();
    }
    private void ChangeToNL(Camera PressedCamera){
		GameController.instance.SwitchLanguage(Language.NL);
		LocalizationsController.instance.SettingUpdates();
	}
	private void ChangeToPT(Camera PressedCamera){
		GameController.instance.SwitchLanguage(Language.PT);
		LocalizationsController.instance.SettingUpdates();
	}
	private void ChangeToRU(Camera PressedCamera){
		GameController.instance.SwitchLanguage(Language.RU);
		LocalizationsController.instance.SettingUpdates();
	}
    /// <summary>
    /// Same two-step order as the other handlers, here selecting Chinese.
    /// </summary>
    private void ChangeToZH(Camera PressedCamera)
    {
        GameController.instance.SwitchLanguage(Language.ZH);
        LocalizationsController.instance.SettingUpdates();
    }
	
	
	/// <summary>
	/// Each Add method creates a fresh inner table and registers it in data before filling it.
	/// Because the dictionary is a reference type, the entries added afterwards are reachable
	/// through data.
	/// </summary>
	private void AddEnglish(){
        // The local is named Language, the same as the enum type, so inside these methods a bare
        // Language means the dictionary. That is why the outer key has to be written as
        // global::Language.EN.
        Dictionary<Text, string> Language = new Dictionary<Text, string>();
		data.Add(global::Language.EN, Language);

        // The English table fills 30 keys. A key absent from the selected language's table cannot
        // be fetched through GetString(Text) without an exception.
        Language.Add(Text.Points, "Points");
        Language.Add(Text.Level, "Level");
		Language.Add(Text.Stage, "Stage");
		Language.Add(Text.HighScores, "High Scores");
        Language.Add(Text.MoreGames, "More Games");
		Language.Add(Text.Play, "Play");
		Language.Add(Text.Menu, "Menu");
		Language.Add(Text.NewGame, "New Game");
		Language.Add(Text.Player, "Player");
		Language.Add(Text.Options, "Options");
		Language.Add(Text.Sounds, "Sounds");
		Language.Add(Text.Music, "Music");
		Language.Add(Text.Language, "Language");
        // The tutorial is three separate keys rather than one paragraph, so each language supplies
        // all three steps. The \n in the English texts inserts line breaks within a step.
        Language.Add(Text.Tutorial1, "To score a Goal Flick the ball with your finger.");
        Language.Add(Text.Tutorial2, "To spin the ball draw a curve on the screen with your finger. \nHit the Targets and Score additional Bonus points.");
		// The shot count 5 is written into this text as a literal in every language rather than
		// read from game state. Changing the number of shots therefore means editing every table.
		Language.Add(Text.Tutorial3, "You have 5 Shots. \nIf you Miss you lose 1 ball. \nWhen you lose all balls you end the game.");
		Language.Add(Text.GameOver, "Game Over");
		Language.Add(Text.NewHighScore, "New High Score");
		Language.Add(Text.Skip, "Skip");
        Language.Add(Text.MoreFreeGames, "More Free Games");
		Language.Add(Text.YourName, "Your Name");
        Language.Add(Text.YourScore, "Your Score");
        Language.Add(Text.YourHighScore, "Your High Score");
		Language.Add(Text.TapToChange, "Tap To Change");
		Language.Add(Text.Computer, "Computer");
		Language.Add(Text.Pause, "Pause");
		Language.Add(Text.Resume, "Resume");
		Language.Add(Text.Tutorial, "Tutorial");
		Language.Add(Text.Next, "Next");
		Language.Add(Text.Restart, "Restart");
	}
	/// <summary>
	/// Polish table under Language.PL. It fills the same 30 keys as the English table.
	/// </summary>
	private void AddPolski(){
        Dictionary<Text, string> Language = new Dictionary<Text, string>();
		data.Add(global::Language.PL, Language);

        Language.Add(Text.Points, "Punkty");
        Language.Add(Text.Level, "Poziom");
		Language.Add(Text.Stage, "Strzał");
		Language.Add(Text.HighScores,"Rekordy");
        Language.Add(Text.MoreGames, "Więcej gier");
		Language.Add(Text.Play,"Graj");
		Language.Add(Text.Menu,"Menu");
		Language.Add(Text.NewGame,"Nowa gra");
		Language.Add(Text.Player,"Gracz");
		Language.Add(Text.Options,"Opcje");
		Language.Add(Text.Sounds,"Dźwięki");
		Language.Add(Text.Music,"Muzyka");
		Language.Add(Text.Language,"Język");
        Language.Add(Text.Tutorial1, "Aby strzelić bramkę, machnij piłkę palcem.");
        Language.Add(Text.Tutorial2, "Aby podkręcić piłkę, narysuj palcem krzywą linię na ekranie. Gdy trafisz w cel zdobędziesz dodatkowe punkty.");
        Language.Add(Text.Tutorial3, "Masz 5 strzałów. Kiedy chybisz, tracisz 1 piłkę. Kiedy stracisz wszystkie piłki, gra się kończy.");
		Language.Add(Text.GameOver,"Koniec gry");
		Language.Add(Text.NewHighScore,"Nowy rekord");
		Language.Add(Text.Skip,"Pomiń");
        Language.Add(Text.MoreFreeGames, "Więcej Darmowych Gier");
		Language.Add(Text.YourName, "Twoje Imie");
        Language.Add(Text.YourScore, "Twoje Punkty");
        Language.Add(Text.YourHighScore, "Twój Najlepszy Wynik");
		Language.Add(Text.TapToChange, "Naciśnij Aby Zmienić");
		Language.Add(Text.Computer, "Komputer");
		Language.Add(Text.Pause, "Pauza");
		Language.Add(Text.Resume, "Wznów");
		Language.Add(Text.Tutorial, "Samouczek");
		Language.Add(Text.Next, "Dalej");
		Language.Add(Text.Restart, "Restart");
	}
	/// <summary>
	/// German table under Language.DE. Values may repeat across keys, as MoreGames and
	/// MoreFreeGames do here; only the keys within one table must be distinct.
	/// </summary>
	private void AddDE(){
        Dictionary<Text, string> Language = new Dictionary<Text, string>();
		data.Add(global::Language.DE, Language);

        Language.Add(Text.Points, "Punkte");
        Language.Add(Text.Level, "Level");
		Language.Add(Text.Stage, "Stufe");
		Language.Add(Text.HighScores,"Höchstpunkte");
        Language.Add(Text.MoreGames, "Weitere Spiele");
		Language.Add(Text.Play,"Spielen");
		Language.Add(Text.Menu,"Menü");
		Language.Add(Text.NewGame,"Neues Spiel");
		Language.Add(Text.Player,"Spieler");
		Language.Add(Text.Options,"Optionen");
		Language.Add(Text.Sounds,"Töne");
		Language.Add(Text.Music,"Musik");
		Language.Add(Text.Language,"Sprache");
        Language.Add(Text.Tutorial1, "Um ein Tor zu schießen, schnipsen Sie den Ball mit dem Finger an.");
        Language.Add(Text.Tutorial2, "Um den Ball zu drehen, malen Sie auf dem Bildschirm eine Kurve mit Ihrem Finger. Wenn Sie die Ziele treffen, erhalten Sie zusätzliche Bonuspunkte.");
        Language.Add(Text.Tutorial3, "Sie haben 5 Schüsse. Wenn Sie daneben schießen, verlieren Sie einen Ball. Wenn Sie alle Bälle verlieren, ist das Spiel zuende.");
		Language.Add(Text.GameOver,"Spielende");
		Language.Add(Text.NewHighScore,"Neue Höchstpunkte");
		Language.Add(Text.Skip,"Überspr.");
        Language.Add(Text.MoreFreeGames, "Weitere Spiele");
		Language.Add(Text.YourName,"Dein Name");
        Language.Add(Text.YourScore, "Deine Punktzahlen");
        Language.Add(Text.YourHighScore, "Deine Höchstpunktzahlen");
		Language.Add(Text.TapToChange, "Tippe auf das Display, um zu ändern ");
		Language.Add(Text.Computer, "Komputer");
		Language.Add(Text.Pause, "Pause");
		Language.Add(Text.Resume, "Fortsetzen");
		Language.Add(Text.Tutorial, "Anleitung");
		Language.Add(Text.Restart, "Restart");
	}
	/// <summary>
	/// Spanish table under Language.ES. Entries follow the same order as the other tables, but
	/// order has no effect on lookups, since entries are found by key.
	/// </summary>
	private void AddES(){
        Dictionary<Text, string> Language = new Dictionary<Text, string>();
		data.Add(global::Language.ES, Language);

		Language.Add(Text.Points,"Puntos");
		Language.Add(Text.Level,"Nivel");
		Language.Add(Text.Stage,"Etapa");
		Language.Add(Text.HighScores,"Mejores Puntajes");
        Language.Add(Text.MoreGames, "Más juegos");
		Language.Add(Text.Play,"Jugar");
		Language.Add(Text.Menu,"Menú");
		Language.Add(Text.NewGame,"Nuevo juego");
		Language.Add(Text.Player,"Jugador");
		Language.Add(Text.Options,"Opciones");
		Language.Add(Text.Sounds,"Sonidos");
		Language.Add(Text.Music,"Música");
		Language.Add(Text.Language,"Idioma");
        Language.Add(Text.Tutorial1, "Para anotar un gol golpea la pelota con tu dedo.");
        Language.Add(Text.Tutorial2, "Para darle efecto al balón dibuja una curva con tu dedo en la pantalla. Dale al blanco y gana puntos adicionales de bonos.");
        Language.Add(Text.Tutorial3, "Tienes cinco tiros. Si fallas, pierdes un balón. Cuando pierdes todos los balones el juego se acaba.");
		Language.Add(Text.GameOver,"Juego terminado");
		Language.Add(Text.NewHighScore,"Nuevo puntaje más alto");
		Language.Add(Text.Skip,"Saltar");
        Language.Add(Text.MoreFreeGames, "Más juegos");
		Language.Add(Text.YourName,"Tu nombre");
        Language.Add(Text.YourScore, "Tus puntuaciones");
        Language.Add(Text.YourHighScore, "Tus récords");
		Language.Add(Text.TapToChange, "Tocar para cambiar");
		Language.Add(Text.Computer,"Komputer");
		Language.Add(Text.Pause,"Pausa");
		Language.Add(Text.Resume,"Reanudar");
		Language.Add(Text.Tutorial,"Instrucciones");
		Language.Add(Text.Restart,"Restart");
	}

	/// <summary>
	/// French table under Language.FR. A value equal to the English one, as Points and Options are,
	/// is still stored separately here, because nothing falls back to the English table.
	/// </summary>
	private void AddFR(){
        Dictionary<Text, string> Language = new Dictionary<Text, string>();
		data.Add(global::Language.FR, Language);
		
		Language.Add(Text.Points,"Points");
		Language.Add(Text.Level,"Niveau");
		Language.Add(Text.Stage,"Étape");
		Language.Add(Text.HighScores,"Meilleurs scores");
        Language.Add(Text.MoreGames, "Plus de jeux");
		Language.Add(Text.Play,"Jouer");
		Language.Add(Text.Menu,"Menu");
		Language.Add(Text.NewGame,"Nouveau jeu");
		Language.Add(Text.Player,"Joueur");
		Language.Add(Text.Options,"Options");
		Language.Add(Text.Sounds,"Sons");
		Language.Add(Text.Music,"Musique");
		Language.Add(Text.Language,"Langue");
        Language.Add(Text.Tutorial1, "Pour marquer un but, donnez un coup à la balle avec votre doigt.");
        Language.Add(Text.Tutorial2, "Pour faire tourner la balle, dessinez une courbe sur l'écran avec votre doigt. Frappez la cible et obtenez des points bonus supplémentaires ");
        Language.Add(Text.Tutorial3, "Vous avez 5 essais. Si vous loupez, vous perdez 1 balle. Si vous perdez toutes les balles, le jeu prendra fin.");
		Language.Add(Text.GameOver,"Partie terminée");
		Language.Add(Text.NewHighScore,"Nouveau meilleur score");
		Language.Add(Text.Skip,"Passer");
        Language.Add(Text.MoreFreeGames, "Plus de jeux");
		Language.Add(Text.YourName,"Ton nom");
        Language.Add(Text.YourScore, "Tes scores");
        Language.Add(Text.YourHighScore, "Tes records");
		Language.Add(Text.TapToChange, "Touche pour modifier");
		Language.Add(Text.Computer,"Komputer");
		Language.Add(Text.Pause,"Pause");
		Language.Add(Text.Resume,"Reprendre");
		Language.Add(Text.Tutorial,"Instructions");
		Language.Add(Text.Restart,"Restart");
	}
	/// <summary>
	/// Italian table under Language.IT. Accented letters are written directly in the string
	/// literals and need no escaping.
	/// </summary>
	private void AddIT(){
        Dictionary<Text, string> Language = new Dictionary<Text, string>();
		data.Add(global::Language.IT, Language);
		
		Language.Add(Text.Points,"Punti");
		Language.Add(Text.Level,"Livello");
		Language.Add(Text.Stage,"Quadro");
		Language.Add(Text.HighScores,"Punteggi migliori");
        Language.Add(Text.MoreGames, "Altri giochi");
		Language.Add(Text.Play,"Gioca");
		Language.Add(Text.Menu,"Menu");
		Language.Add(Text.NewGame,"Nuova partita");
		Language.Add(Text.Player,"Giocatore");
		Language.Add(Text.Options,"Opzioni");
		Language.Add(Text.Sounds,"Suoni");
		Language.Add(Text.Music,"Musica");
		Language.Add(Text.Language,"Lingua");
        Language.Add(Text.Tutorial1, "Per segnare un gol tocca il pallone con il dito.");
        Language.Add(Text.Tutorial2, "Per ruotare il pallone disegna una curva sullo schermo con il dito. Segna dei gol e totalizzerai altri punti bonus.");
        Language.Add(Text.Tutorial3, "Hai a disposizione 5 tiri. Se sbagli perderai 1 pallone. La partita terminerà quando avrai perso tutti i palloni.");
		Language.Add(Text.GameOver,"Fine della partita");
		Language.Add(Text.NewHighScore,"Nuovo miglior punteggio");
		Language.Add(Text.Skip,"Ignora");
        Language.Add(Text.MoreFreeGames, "Altri giochi");
		Language.Add(Text.YourName,"Tuo nome");
        Language.Add(Text.YourScore, "Tuo punteggio");
        Language.Add(Text.YourHighScore, "Tuoi record");
		Language.Add(Text.TapToChange, "Tocca per cambiare");
		Language.Add(Text.Computer,"Komputer");
		Language.Add(Text.Pause,"Pausa");
		Language.Add(Text.Resume,"Riprendi");
		Language.Add(Text.Tutorial,"Istruzioni");
		Language.Add(Text.Restart,"Restart");
	}
    /// <summary>
    /// Japanese table under Language.JA. Strings in a non-Latin script are stored as ordinary C#
    /// string literals, the same as any other.
    /// </summary>
    private void AddJA(){
        Dictionary<Text, string> Language = new Dictionary<Text, string>();
        data.Add(global::Language.JA, Language);
		
        Language.Add(Text.Points,"ポイント");
        Language.Add(Text.Level,"レベル");
        Language.Add(Text.Stage,"ステージ");
        Language.Add(Text.HighScores,"ハイスコア");
        Language.Add(Text.MoreGames, "さらに多くのゲーム");
        Language.Add(Text.Play,"プレイ");
        Language.Add(Text.Menu,"メニュー");
        Language.Add(Text.NewGame,"新ゲーム");
        Language.Add(Text.Player,"プレーヤー");
        Language.Add(Text.Options,"オプション");
        Language.Add(Text.Sounds,"サウンド");
        Language.Add(Text.Music,"音楽");
        Language.Add(Text.Language,"言語");
        Language.Add(Text.Tutorial1, "ゴールするには、ボールを指でフリックしてください");
        Language.Add(Text.Tutorial2, "ボールをスピンさせるには、指で画面にカーブを描いてください。目標に当てると追加のボーナスポイントが得られます。");
        Language.Add(Text.Tutorial3, "5回シュートできます。得点できないとボールを1個失います。すべてのボールを失うとゲームが終了します。");
        Language.Add(Text.GameOver,"ゲームオーバー");
        Language.Add(Text.NewHighScore,"次のハイスコア");
        Language.Add(Text.Skip,"スキップ");
        Language.Add(Text.MoreFreeGames, "さらに多くのゲーム");
        Language.Add(Text.YourName,"名前");
        Language.Add(Text.YourScore, "得点");
        Language.Add(Text.YourHighScore, "高得点");
        Language.Add(Text.TapToChange, "変更するにはタップ");
        Language.Add(Text.Computer,"Komputer");
        Language.Add(Text.Pause,"一時停止");
        Language.Add(Text.Resume,"再開");
        Language.Add(Text.Tutorial,"遊び方");
        Language.Add(Text.Restart,"Restart");
    }
    /// <summary>
    /// Korean table under Language.KO, registered the same way as the others.
    /// </summary>
    private void AddKO(){
        Dictionary<Text, string> Language = new Dictionary<Text, string>();
        data.Add(global::Language.KO, Language);
		
        Language.Add(Text.Points,"점수");
        Language.Add(Text.Level,"레벨");
        Language.Add(Text.Stage,"단계");
        Language.Add(Text.HighScores,"최고 점수");
        Language.Add(Text.MoreGames, "더 많은 게임");
        Language.Add(Text.Play,"플레이");
        Language.Add(Text.Menu,"메뉴");
        Language.Add(Text.NewGame,"새 게임");
        Language.Add(Text.Player,"플레이어");
        Language.Add(Text.Options,"옵션");
        Language.Add(Text.Sounds,"소리");
        Language.Add(Text.Music,"음악");
        Language.Add(Text.Language,"언어");
        Language.Add(Text.Tutorial1, "골을 넣으려면 손가락으로 공을 튀기세요.");
        Language.Add(Text.Tutorial2, "공을 회전시키려면, 손가락으로 화면에서 커브를 그리세요. 목표물을 맞히고 보너스 점수를 얻으세요.");
        Language.Add(Text.Tutorial3, "5회의 슈팅 기회가 있습니다. 놓치면 공 1개를 잃게 됩니다. 모든 공을 잃으면 게임이 끝납니다.");
        Language.Add(Text.GameOver,"게임 종료");
        Language.Add(Text.NewHighScore,"새로운 최고 점수");
        Language.Add(Text.Skip,"건너뛰기");
        Language.Add(Text.MoreFreeGames, "더 많은 게임");
        Language.Add(Text.YourName,"이름 입력");
        Language.Add(Text.YourScore, "내 점수");
        Language.Add(Text.YourHighScore, "내 최고 점수");
        Language.Add(Text.TapToChange, "탭: 변경하기");
        Language.Add(Text.Computer,"Komputer");
        Language.Add(Text.Pause,"일시 정지");
        Language.Add(Text.Resume,"계속");
        Language.Add(Text.Tutorial,"사용방법");
        Language.Add(Text.Restart,"Restart");
    }
	/// <summary>
	/// Dutch table under Language.NL.
	/// </summary>
	private void AddNL(){
        Dictionary<Text, string> Language = new Dictionary<Text, string>();
		data.Add(global::Language.NL, Language);

		Language.Add(Text.Points,"Punten");
		Language.Add(Text.Level,"Niveau");
		Language.Add(Text.Stage,"Fase");
		Language.Add(Text.HighScores,"Topscores");
        Language.Add(Text.MoreGames, "Meer Spelletjes");
		Language.Add(Text.Play,"Spelen");
		Language.Add(Text.Menu,"Menu");
		Language.Add(Text.NewGame,"Nieuw Spel");
		Language.Add(Text.Player,"Speler");
		Language.Add(Text.Options,"Opties");
		Language.Add(Text.Sounds,"Geluiden");
		Language.Add(Text.Music,"Muziek");
		Language.Add(Text.Language,"Taal");
        Language.Add(Text.Tutorial1, "Om een \u200B\u200BDoelpunt  te scoren Tik de bal met je vinger.");
        Language.Add(Text.Tutorial2, "Om de bal te laten spinnen teken een bocht op het scherm met je vinger. Raak de Doelen en Score extra Bonuspunten.");
        Language.Add(Text.Tutorial3, "Je hebt 5 Kansen. Als je mist verlies je 1 bal. Als je alle ballen verliest beëindigt je het spel.");
		Language.Add(Text.GameOver,"Game Over");
		Language.Add(Text.NewHighScore,"Nieuwe Topscore");
		Language.Add(Text.Skip,"Overslaan");
        Language.Add(Text.MoreFreeGames, "Meer Spelletjes");
		Language.Add(Text.YourName,"Jouw naam");
        Language.Add(Text.YourScore, "Jouw score");
        Language.Add(Text.YourHighScore, "Jouw topscore");
		Language.Add(Text.TapToChange,"Tik om te wijzigen");
		Language.Add(Text.Computer,"Komputer");
		Language.Add(Text.Pause,"Pauze");
		Language.Add(Text.Resume,"Verder");
		Language.Add(Text.Tutorial,"Instructies");
		Language.Add(Text.Restart,"Restart");
	}
	/// <summary>
	/// Portuguese table under Language.PT.
	/// </summary>
	private void AddPT(){
        Dictionary<Text, string> Language = new Dictionary<Text, string>();
		data.Add(global::Language.PT, Language);

		Language.Add(Text.Points,"Pontos");
		Language.Add(Text.Level,"Nível");
		Language.Add(Text.Stage,"Fase");
		Language.Add(Text.HighScores,"Pontuações Altas");
        Language.Add(Text.MoreGames, "Mais Jogos");
		Language.Add(Text.Play,"Jogar");
		Language.Add(Text.Menu,"Menu");
		Language.Add(Text.NewGame,"Novo Jogo");
		Language.Add(Text.Player,"Jogador");
		Language.Add(Text.Options,"Opções");
		Language.Add(Text.Sounds,"Sons");
		Language.Add(Text.Music,"Música");
		Language.Add(Text.Language,"Idioma");
        Language.Add(Text.Tutorial1, "Para marcar um Gol, Bata a bola com o dedo.");
        Language.Add(Text.Tutorial2, "Para girar a bola, desenhe uma curva na tela com o dedo. Atinja os Alvos e Faça pontos Bônus adicionais.");
        Language.Add(Text.Tutorial3, "Você tem 5 Tiros. Se você Errar, você perde 1 bola. Quando você perder todas as bolas, você termina o jogo.");
		Language.Add(Text.GameOver,"Fim de Jogo");
		Language.Add(Text.NewHighScore,"Nova Pontuação Alta");
		Language.Add(Text.Skip,"Pular");
        Language.Add(Text.MoreFreeGames, "Mais Jogos Gratis");
		Language.Add(Text.YourName,"Seu nome");
        Language.Add(Text.YourScore, "Suas pontuações");
        Language.Add(Text.YourHighScore, "Seus recordes");
		Language.Add(Text.TapToChange,"Toque para trocar");
		Language.Add(Text.Computer,"Komputer");
		Language.Add(Text.Pause,"Pausa");
		Language.Add(Text.Resume,"Retornar");
		Language.Add(Text.Tutorial,"Instruções");
		Language.Add(Text.Restart,"Restart");
	}
	/// <summary>
	/// Russian table under Language.RU.
	/// </summary>
	private void AddRU(){
        Dictionary<Text, string> Language = new Dictionary<Text, string>();
		data.Add(global::Language.RU, Language);

		Language.Add(Text.Points,"Очки");
		Language.Add(Text.Level,"Уровень");
		Language.Add(Text.Stage,"Этап");
		Language.Add(Text.HighScores,"Рекорды");
        Language.Add(Text.MoreGames, "Другие игры");
		Language.Add(Text.Play,"Играть");
		Language.Add(Text.Menu,"Меню");
		Language.Add(Text.NewGame,"Новая игра");
		Language.Add(Text.Player,"Игрок");
		Language.Add(Text.Options,"Параметры");
		Language.Add(Text.Sounds,"Звуки");
		Language.Add(Text.Music,"Музыка");
		Language.Add(Text.Language,"Язык");
        Language.Add(Text.Tutorial1, "Чтобы забить гол, слегка ударьте мяч пальцем.");
        Language.Add(Text.Tutorial2, "Чтобы закрутить мяч, нарисуйте пальцем кривую на экране. Попадайте в цели, чтобы заработать дополнительные бонусные очки.");
        Language.Add(Text.Tutorial3, "У вас 5 ударов. В случае промаха вы теряете 1 мяч. Если вы потеряете все мячи, игра закончится.");
		Language.Add(Text.GameOver,"Игра окончена");
		Language.Add(Text.NewHighScore,"Новый рекорд");
		Language.Add(Text.Skip,"Удачи! ");
        Language.Add(Text.MoreFreeGames, "Больше бесплатных игр");
		Language.Add(Text.YourName,"Ваше Имя");
        Language.Add(Text.YourScore, "Ваш Счет");
        Language.Add(Text.YourHighScore, "Ваш Высший Счет");
		Language.Add(Text.TapToChange, "Коснитесь экрана, чтобы изменить");
		Language.Add(Text.Computer,"Komputer");
		Language.Add(Text.Pause,"Пауза");
		Language.Add(Text.Resume,"Возобновить игру");
		Language.Add(Text.Tutorial,"Инструкции");
		Language.Add(Text.Restart,"Restart");
	}
	/// <summary>
	/// Chinese table under Language.ZH, the last one Start builds before wiring the buttons.
	/// </summary>
	private void AddZH(){
        Dictionary<Text, string> Language = new Dictionary<Text, string>();
		data.Add(global::Language.ZH, Language);

		Language.Add(Text.Points,"得分");
		Language.Add(Text.Level,"级别");
		Language.Add(Text.Stage,"级");
		Language.Add(Text.HighScores,"高分");
        Language.Add(Text.MoreGames, "更多游戏");
		Language.Add(Text.Play,"开始");
		Language.Add(Text.Menu,"菜单");
		Language.Add(Text.NewGame,"新游戏");
		Language.Add(Text.Player,"玩家");
		Language.Add(Text.Options,"选项");
		Language.Add(Text.Sounds,"声音");
		Language.Add(Text.Music,"音乐");
		Language.Add(Text.Language,"语言");
        Language.Add(Text.Tutorial1, "要进球得分，请用你的手指快速拨动足球。");
        Language.Add(Text.Tutorial2, "要使足球旋转，用手指在屏幕上画出一条曲线。击中目标，获得额外的奖励分数。");
        Language.Add(Text.Tutorial3, "你有5次点球机会。如果没进球，你会失1球。当失去所有球时，游戏结束。");
		Language.Add(Text.GameOver,"游戏结束");
		Language.Add(Text.NewHighScore,"新的高分");
		Language.Add(Text.Skip,"祝你好运！");
        Language.Add(Text.MoreFreeGames, "更多免费游戏");
		Language.Add(Text.YourName,"你的名字");
        Language.Add(Text.YourScore, "你的分数");
        Language.Add(Text.YourHighScore, "你的高分");
		Language.Add(Text.TapToChange, "点击以更改");
		Language.Add(Text.Computer,"Komputer");
		Language.Add(Text.Pause,"暂停");
		Language.Add(Text.Resume,"继续");
		Language.Add(Text.Tutorial,"说明");
		Language.Add(Text.Restart,"Restart");
	}
    /// <summary>
    /// Reads the current language from GameController on every call and keeps no cached copy, so
    /// results follow a language switch at once. Both lookups use the indexer, so a language
    /// missing from data, or a key missing from that language's table, throws KeyNotFoundException
    /// instead of returning a fallback.
    /// </summary>
    public string GetString(Text text)
    {
        return data[GameController.instance.language][text];
    }

    /// <summary>
    /// Builds texts that change at run time. Each case reads its source at call time, so calling
    /// again after the score or name changes gives the new value. LevelPlusNumber joins the current
    /// language's Level word, a space and the level number, for example Poziom 2 with PL selected.
    /// </summary>
    public string GetString(CustomText text)
    {
        switch (text)
        {
            case CustomText.NamesTexts: return HighScores.instance.GetNamesString();
            case CustomText.PlayersName: return PlayerName.Text;
            case CustomText.PointsValue: return UI.instance.PointsValue.ToString();
            case CustomText.ScoresTexts: return HighScores.instance.GetPointsString();
            // Uses the name currently in PlayerName, so the best score returned follows whatever
            // name is there at call time.
            case CustomText.YourHighScoreValue: return HighScores.instance.GetMyBestHighScore(PlayerName.Text);
            // Five stages make one level, shown starting at 1: for example currentStage 0 to 4
            // gives Level 1 and 5 to 9 gives Level 2.
            case CustomText.LevelPlusNumber: return data[GameController.instance.language][Text.Level] + " " + (LevelDefinitions.instance.currentStage / 5 + 1);
            case CustomText.GameCenter: return "Web High Scores"; //without translation
            case CustomText.Restore: return "Restore"; //without translation
            // A CustomText value without a case here returns this marker string rather than
            // throwing, so the marker appears wherever the result is used.
            default: return "MissingCustomDefinitionForSomeText";
        }
    }
	
	/// <summary>
	/// Empty; it does no per-frame work.
	/// </summary>
	private void Update () {
	
	}
}
