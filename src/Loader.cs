/*
 * Gates start-up on external storage read and write permissions, then makes sure the main
 * expansion file exists before loading the "Systems" scene. Start subscribes to the permission
 * result event, then either explains and requests the permissions or begins at once. If the
 * request is refused, a failure dialog appears, and the download still begins when it closes.
 * BeginDownload removes the subscription, then either loads the scene directly or fetches the file
 * and polls until it appears.
 */
using UnityEngine;
using System.Collections;

// ----------------------------------------------------------------------
// Loader
//
// Mono responsible for loading the Obby on Android
// This must be in the very first scene loaded in the game, and when
// started sets off a chain of events that ensures the OBB is downloaded
// and ready to go
// ----------------------------------------------------------------------
public class Loader : MonoBehaviour
{
	void Start()
	{
		// Subscribing before any request lets the result of the request made after the explanation
		// dialog reach this component.
		PermissionsManager.ActionPermissionsRequestCompleted += HandlePermissionsRequestCompleted;
		if( PermissionsGranted() == false )
			ShowPermissionsRequestMessage();
		else
			BeginDownload();
	}

	static void ShowPermissionsRequestMessage()
	{
		string title = I2.Loc.LocalizationManager.GetTermTranslation( "PERMISSIONS_TITLE" );
		string what = I2.Loc.LocalizationManager.GetTermTranslation( "PERMISSIONS_MESSAGE" );

		var msg = AndroidMessage.Create( title, what );
		// The handler delegate is created once and reused for every message shown.
		if( s_permissionsMessageHandler == null )
			s_permissionsMessageHandler = HandlePermissionsRequestMessageComplete;
		msg.ActionComplete += s_permissionsMessageHandler;
	}

	static System.Action< AndroidDialogResult > s_permissionsMessageHandler;
	static void HandlePermissionsRequestMessageComplete( AndroidDialogResult result )
	{
		// This runs whenever the explanation dialog closes, whatever the button, because the
		// result is not inspected.
		PermissionsManager.Instance.RequestPermissions( new AN_Permission[]{ AN_Permission.WRITE_EXTERNAL_STORAGE, AN_Permission.READ_EXTERNAL_STORAGE } );
	}

	static void ShowPermissionsRequestFailMessage( System.Action< AndroidDialogResult > onComplete )
	{
		string title = I2.Loc.LocalizationManager.GetTermTranslation( "PERMISSIONS_TITLE" );
		string what = I2.Loc.LocalizationManager.GetTermTranslation( "PERMISSIONS_FAIL" );
		var msg = AndroidMessage.Create( title, what );
		msg.ActionComplete += onComplete;
	}

	void HandleFaileMessageCompleted( AndroidDialogResult result )
	{
		BeginDownload();
	}

	void HandlePermissionsRequestCompleted( AN_GrantPermissionsResult res )
	{
		// Both permissions must be granted in this result. Anything else shows the failure dialog,
		// and closing that dialog starts the download regardless.
		var State = res.RequestedPermissionsState;
		if( PermissionGranted( AN_Permission.READ_EXTERNAL_STORAGE, State ) == true &&
			PermissionGranted( AN_Permission.WRITE_EXTERNAL_STORAGE, State ) == true )
		{
			BeginDownload();
		}
		else
		{
			ShowPermissionsRequestFailMessage( HandleFaileMessageCompleted );
		}
	}

	bool PermissionsGranted()
	{
		if( PermissionsManager.IsPermissionGranted( AN_Permission.WRITE_EXTERNAL_STORAGE ) == true &&
			PermissionsManager.IsPermissionGranted( AN_Permission.READ_EXTERNAL_STORAGE ) == true )
		{
			return true;
		}

		return false;
	}

	bool PermissionGranted( AN_Permission permission, System.Collections.Generic.Dictionary< AN_Permission, AN_PermissionState > results )
	{
		// A permission absent from the result dictionary counts as not granted.
		if( results.ContainsKey( permission ) == true &&
			results[ permission ] == AN_PermissionState.PERMISSION_GRANTED )
		{
			return true;
		}

		return false;
	}

	void BeginDownload()
	{
		// Once unsubscribed, later permission results no longer reach this component or restart
		// the download.
		PermissionsManager.ActionPermissionsRequestCompleted -= HandlePermissionsRequestCompleted;

		// find the OBB
		var expPath	= GooglePlayDownloader.GetExpansionFilePath();
		var mainPath= GooglePlayDownloader.GetMainOBBPath( expPath );

		// Main file is not present, we should download
		if( mainPath == null )
		{
			DEBUG.LOG( "downloading obb file" );
			GooglePlayDownloader.FetchOBB();

			StartCoroutine( LoadLevelOnOBBDownload() );
		}
		else
		{
			Debug.Log( "Found " + mainPath );
			UnityEngine.SceneManagement.SceneManager.LoadScene( "Systems" );
		}
	}

	IEnumerator LoadLevelOnOBBDownload()
	{
		var expPath	= GooglePlayDownloader.GetExpansionFilePath();
		string mainPath = null;

		// Polls every 0.1 seconds with no time limit, and the scene loads only once the main file
		// path resolves.
		while( mainPath == null )
		{
			yield return new WaitForSeconds( 0.1f );
			mainPath = GooglePlayDownloader.GetMainOBBPath( expPath );
		}

		DEBUG.LOG( "loading level" );
		UnityEngine.SceneManagement.SceneManager.LoadScene( "Systems" );
	}

	bool OBBAlreadyDownloaded()
	{
		var expPath	= GooglePlayDownloader.GetExpansionFilePath();
		var path	= GooglePlayDownloader.GetMainOBBPath( expPath );

		if( path != null )
			return true;

		return false;
	}
}
