using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The jobs played from the start as a player would: the host (example.dll) as a child process on a data folder of
/// the test's own, typed input on stdin, the screen (`show`) and the log read back from stdout.
/// </summary>
public abstract class HostTests : IDisposable
{
	protected const string Start = "tap Canvas\nwait 1\n";
	protected const string NewGame = "tap Menu/PanelMenu/BtnNew\n";
	protected const string Settings = "tap Controller/HUD/BtnSettings\n";
	protected const string SaveExit = Settings + "tap Option/PanelOption/Settings/BtnSaveExit\n";
	protected const string Admin = "tap Controller/HUD/BtnAdmin\n";
	protected const string Inventory = "tap Controller/HUD/BtnInventory\nshow Option/PanelOption/Inventory/Content\ntap Option/PanelOption/BtnClose\n";

	protected readonly string _data = Path.Combine(Path.GetTempPath(), "host-tests-" + Guid.NewGuid().ToString("N"));

	/// <summary>The culture the host runs under (LC_ALL), the machine's when null.</summary>
	protected string _culture;

	public void Dispose()
	{
		if (Directory.Exists(_data))
		{
			Directory.Delete(_data, true);
		}
	}

	/// <summary>A new game in an empty slot on the Google build (cloud question first), intro move waited out.</summary>
	protected static string Create(int slot, bool tutorial, bool cloud = false)
	{
		return NewGame + "tap Menu/PanelNewGame/Slot_" + slot + "\ntap Menu/PanelNewGame/PanelCloudSave/Btn" + (cloud ? "Yes" : "No")
			+ "\ntap Menu/PanelNewGame/TutorialWindow/Btn" + (tutorial ? "Yes" : "No") + "\nwait 2.5\n";
	}

	/// <summary>In the admin panel (debug build): count units of the item at index of its list (items data order).</summary>
	protected static string AddItem(int index, int count)
	{
		return Admin + "pick Controller/PanelAdmin/Back/ItemDropDown " + index + "\ntype Controller/PanelAdmin/Back/ItemCount " + count
			+ "\ntap Controller/PanelAdmin/Back/BtnAddItem\ntap Controller/PanelAdmin/Back/BtnClose\n";
	}

	/// <summary>Plays the input on the host (host: the path of its example.dll, the test's build by default).</summary>
	protected string Play(string input, string market = "google", string host = null, params string[] options)
	{
		var info = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			UseShellExecute = false
		};
		foreach (string arg in new[] { host ?? Path.Combine(AppContext.BaseDirectory, "example.dll"), "--data", _data, "--market", market })
		{
			info.ArgumentList.Add(arg);
		}
		if (_culture != null)
		{
			info.Environment["LC_ALL"] = _culture;
		}
		foreach (string option in options)
		{
			info.ArgumentList.Add(option);
		}
		using Process p = Process.Start(info);
		var output = p.StandardOutput.ReadToEndAsync();
		p.StandardInput.Write(input);
		p.StandardInput.Close();
		if (!p.WaitForExit(60000))
		{
			p.Kill(true);
			Assert.Fail("the host did not finish in 60 s:\n" + output.Result);
		}
		Assert.DoesNotContain("Exception:", output.Result);
		return output.Result;
	}

	/// <summary>The screen printed by the n-th `show` command (0-based).</summary>
	protected static string Screen(string output, int n)
	{
		return ScreenOf(output, n);
	}

	public static string ScreenOf(string output, int n)
	{
		string[] parts = Regex.Split(output, @"^> ", RegexOptions.Multiline);
		int seen = -1;
		foreach (string part in parts)
		{
			if (part.StartsWith("show") && ++seen == n)
			{
				return part;
			}
		}
		throw new ArgumentException("no show #" + n + " in:\n" + output);
	}
}
