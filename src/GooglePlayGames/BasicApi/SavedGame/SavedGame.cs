namespace GooglePlayGames.BasicApi.SavedGame
{
    using GooglePlayGames.BasicApi;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    
	// Represents the UI status of a cloud save selection UI.
    public enum SelectUIStatus
    {
        // Denotes a saved game has been selected
        SavedGameSelected = 1,
        
        // Denotes that the user closed the UI.
        UserClosedUI    = 2,
        
        // Denotes an internal error occurred.
        InternalError   = -1,

        // Denotes that we timed out waiting for selection to complete.
        TimeoutError = -2,

        // Denotes an authentication error occurred.
        AuthenticationError = -3,
        
        // Denotes that input was invalid. Inspect parameters passed in to make sure they are valid.
        BadInputError = -4
    }

    // Represents the success status of a saved games related request
    public enum SavedGameRequestStatus
    {
        // Denotes the request succeeded.
        Success        = 1,
        
        // Denotes a generic timeout error occurred.
        TimeoutError   = -1,
        
        // Denotes an internal error occurred.
        InternalError  = -2, 
        
        // Denotes an authentication error occurred.
        AuthenticationError = -3,
        
        // Denotes that input was invalid. Inspect parameters passed in to make sure they are valid.
        BadInputError = -4
    }

    // Represents the conflict resolution strategy described in 
    // a conflict description.
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// The values run from 0 to 5 by position, so inserting a member shifts every later number.
        /// </summary>
        UseLongestPlaytime, // 0
        UseOriginal, // 1, returned when a conflict description has been automatically resolved 
        // with the strategy of using the original (from the cloud).
        UseUnmerged, // 2, returned when a conflict description has been automatically resolved 
        // with the strategy of using the local or the conflicting save.
        UseManual, // 3, returned when a conflict description requires a manual resolution by the user.
        UseLastKnownGood, // 4
        UseMostRecentlySaved, // 5
    }
    
    // Represents an interface for resolving saved game conflicts.
    // Each instance of this is valid within the scope of a specific conflict.
    public interface IConflictResolver
    {
        
        // Resolves the conflict by choosing one of the two conflicting saved games
        // to become the official game moving forward.
        //
        // chosenMetadata: Should match toOverwrite or toResurrect from the 
        // conflict description. This action is mutually exclusive with
        // resolveConflict.
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);

        // Resolves the conflict by either choosing one of the two conflicting saved games
        // to become the current moving forward, or by constructing a new saved game 
        // based on merging inputs from the two conflicting saved games.
        //
        // chosenMetadata: One of the conflicting saved games official description.
        //
        // metadataUpdate: The metadata update to apply.
        //
        // updatedData: Updated content to use for the saved game.
        //
        // This action is mutually exclusive with chooseMetadata.
        void ResolveConflict(ISavedGameMetadata chosenMetadata, SavedGameMetadataUpdate metadataUpdate,
            byte[] updatedData);
    }
    
    // Represents a function that resolves saved game conflicts.
    //
    // resolver: Use its methods to provide the resolution or show UI to get resolution input from the user.
    // original: Metadata of the original saved game (from the cloud).
    // originalData: Contents of the original saved game (from the cloud).
    // unmerged: The conflicting saved game as the local client saved it.
    // unmergedData: Data of the unmerged save.
    public delegate void ConflictCallback(IConflictResolver resolver, ISavedGameMetadata original,
        byte[] originalData, ISavedGameMetadata unmerged, byte[] unmergedData);
    
	// Represents the metadata of a saved game.
	public interface ISavedGameMetadata
	{
		// Whether the saved game is open.
        bool IsOpen { get; }

        // The filename of the saved game that this metadata describes.
        string Filename { get; }

		// User specified game description (e.g., "Level 10, Cave 1," etc.)
		string Description { get; }
		
		// The URL for a cover image
		string CoverImageURL { get; }
		
		// Total time played
		TimeSpan TotalTimePlayed { get; }
		
		// Last time this was modified on the server
		DateTime LastModifiedTimestamp { get; }
	}

    /// <summary>
    /// Reads and commits take an ISavedGameMetadata, and its IsOpen shows whether it came from an
    /// open call.
    /// </summary>
    public interface ISavedGameClient
    {
        /// <summary>
        /// Conflicts are settled by resolutionStrategy without asking the game. The callback gets
        /// the status and the resulting metadata.
        /// </summary>
        void OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy resolutionStrategy,
            System.Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Conflicts go to conflictCallback for the game to settle through IConflictResolver.
        /// prefetchDataOnConflict decides whether the data of both versions is loaded for it.
        /// </summary>
        void OpenWithManualConflictResolution(string filename, DataSource source,
            bool prefetchDataOnConflict, ConflictCallback conflictCallback,
            System.Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);

        /// <summary>
        /// The bytes arrive only through completedCallback, together with a status to check before
        /// using them.
        /// </summary>
        void ReadBinaryData(ISavedGameMetadata metadata, System.Action<SavedGameRequestStatus, byte[]> completedCallback);

        /// <summary>
        /// maxDisplayedSavedGames is unsigned, so it cannot be negative. The callback gets a
        /// SelectUIStatus and the chosen metadata.
        /// </summary>
        void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames,
            bool showCreateSaveUI, bool showDeleteSaveUI,
            System.Action<SelectUIStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Writes new bytes plus metadata changes. The callback returns metadata that replaces the
        /// old one for later calls.
        /// </summary>
        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata,
            byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// source picks between cached copies and a fresh network read.
        /// </summary>
        void FetchAllSavedGames(DataSource source,
            System.Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

        /// <summary>
        /// No callback or status comes back to the caller.
        /// </summary>
        void Delete(ISavedGameMetadata metadata);
    }
}
