/*
 * Checks the share button on the game over panel. Even when pressed twice, it writes one
 * screenshot PNG under a timestamp-shaped name and sends one Android send intent carrying the
 * image and the score.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using UnityEngine;
using Xunit;

public class ShareTests : Play
{
	[Fact]
	public void ShareSavesTheScreenAsPngAndSendsItWithTheScore()
	{
		Load("GameScene");
		SoundSC.currentScore = 4;
		Fall();
		// Earlier PNGs are removed so that Assert.Single finds only this test's file.
		foreach (string old in Directory.GetFiles(Application.persistentDataPath, "*.png"))
		{
			File.Delete(old);
		}
		ShareScreenshot share = Find<SoundSC>("PlayerSprite").gameOverPanel.GetComponent<ShareScreenshot>();
		share.shareScreenshot();
		share.shareScreenshot();
		Frames(1);
		string png = Assert.Single(Directory.GetFiles(Application.persistentDataPath, "*.png"));
		Assert.Matches(@"/\d{4}-\d\d-\d\d-\d{6}\.png$", png);
		byte[] data = File.ReadAllBytes(png);
		// A PNG starts with one byte and then the letters PNG, and its header chunk holds width
		// and height as big-endian integers at offsets 16 and 20.
		Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(data, 1, 3));
		Assert.Equal(Screen.width, BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16)));
		Assert.Equal(Screen.height, BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20)));
		Assert.Equal(1, Count("starts android.content.Intent"));
		Assert.Contains("setAction(ACTION_SEND); putExtra(EXTRA_STREAM, android.net.Uri.parse(file://" + png + ")); putExtra(EXTRA_TEXT, WOW! I got 4 points", output.ToString());
		Assert.Contains("setType(image/png)", output.ToString());
	}
}
