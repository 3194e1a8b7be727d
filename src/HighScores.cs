/*
 * Keeps a ten-entry high score table, highest first, in PlayerPrefs under keys Score0..Score9 and
 * Name0..Name9. Start loads the table if Score0 exists and otherwise writes ten empty entries, so
 * the list holds ten items before AddScore or the string getters read it. AddScore inserts a
 * score, saves the table and reports the score to GameCenterController.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

public class HighScores : MonoBehaviour {

	public static HighScores instance;
	
	public List<Score> scores;
	
	// Use this for initialization
	void Start () {
		instance = this;
		
		
		scores = new List<Score>();
		
		if(PlayerPrefs.HasKey("Score0"))
		{
			LoadScore();
		}
		else
		{
			CreateEmptyScore();
		}
		
	}
	
	void LoadScore()
	{
		for(int i = 0; i < 10; i++)
			scores.Add(new Score(PlayerPrefs.GetFloat("Score"+i), PlayerPrefs.GetString("Name"+i)));
				
	}
	
	void SaveScore()
	{
		for(int i = 0; i < 10; i++)
		{
			PlayerPrefs.SetFloat("Score"+i, scores[i].Points);
			PlayerPrefs.SetString("Name"+i, scores[i].Name);
		}	
	}
	
	/// <summary>
	/// Inserts the new score before the first entry it strictly beats, so a tie goes after the
	/// equal entry. For example, a table of 100, 80, ... with 90 becomes 100, 90, 80, .... Only the
	/// first ten entries are read or saved, so the lowest one drops off. The score is reported even
	/// when it is not added.
	/// </summary>
	public bool AddScore(Score score)
	{
		bool added = false;
		
		List<Score> newScores = new List<Score>();
		for(int i = 0; i < 10; i++)
		{
			if(score.Points > scores[i].Points && !added)
			{
				added = true;
				newScores.Add(score);	
			}
			
			newScores.Add(scores[i]);
		}
		
		Debug.Log("Score Added");
		
		scores = newScores;
		SaveScore();
		
		GameCenterController.instance.ReportScore(score.Points);
		
		return added;
	}
	
	public string GetMyBestHighScore(string name)
	{
		if(scores[0] != null)
			return scores[0].Points.ToString();
		else
			return "0";
	}
	
	void CreateEmptyScore()
	{
		for(int i = 0; i < 10; i++){
			scores.Add(new Score(0, string.Empty));
		}
		
		SaveScore();
	}
	
	/// <summary>
	/// Only the top eight rows are formatted, numbered from 1, and they line up with
	/// GetPointsString line for line.
	/// </summary>
	public string GetNamesString()
	{
		string names = string.Empty;
		
		for(int i = 0; i < 8; i++)
		{
			names = names + (i+1) + ". " + scores[i].Name + "\n";	
		}
		
		return names;
	}
	
	public string GetPointsString()
	{
		string points = string.Empty;
		
		for(int i = 0; i < 8; i++)
		{
			points = points + scores[i].Points + "\n";	
			
		}
		
		return points;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}


public class Score
{
	public float Points;
	public string Name;
	
	public Score(float Points, string Name)
	{
		this.Points = Points;
		this.Name = Name;	
	}
	
}
