using System.Collections;

namespace wbtapiM
{
  /// <summary>
  /// Result codes of BTWConfig calls. The three success spellings are one value, and so are the
  /// two general failures.
  /// </summary>
  public enum BTW_CONFIG_RETCODE
  {
    BTW_CONFIG_RETCODE_SUCCESS = 0,
    BTW_CONFIG_SUCCESS = 0,
    BTW_STATUS_SUCCESS = 0,
    BTW_CONFIG_RC_ERROR = 1,
    BTW_CONFIG_RETCODE_INVALID_PARAM = 2,
    BTW_CONFIG_RETCODE_CONNECTION_FAILED = 3,
    BTW_CONFIG_RETCODE_DEVICE_NOT_PAIRED = 4,
    BTW_CONFIG_RETCODE_UNABLE_TO_START_STACK = 5,
    BTW_CONFIG_RETCODE_UNABLE_TO_CONNECT_TO_DUN = 6,
    BTW_STATUS_NOT_STARTED = 7,
    BTW_STATUS_ERR_DISC_HFP_DUN = 8,
  }

  /// <summary>
  /// The kind of the remote device, from its class of device. The spellings used by the sync
  /// windows are aliases of the same kinds.
  /// </summary>
  public enum BTW_DEVICE_TYPE
  {
    BTW_DEVICE_TYPE_UNKNOWN = 0, unknown = 0, UNKNOWN = 0,
    BTW_DEVICE_TYPE_PHONE = 1, phoneGW = 1, CellPhone = 1,
    BTW_DEVICE_TYPE_MODEM = 2, modem = 2, HANDSFREE = 2,
    BTW_DEVICE_TYPE_COMPUTER = 3, BTW_DEVICE_TYPE_DESKTOP = 3, desktop = 3, PC = 3,
    BTW_DEVICE_TYPE_MONO_HEADSET = 4, handsFree = 4, HEADSET = 4,
    BTW_DEVICE_TYPE_STEREO_HEADSET = 5, stereoHstCar = 5, STEREO = 5,
    BTW_DEVICE_TYPE_UNIVERSAL_HEADSET = 6, universalHst = 6, UNIVERSAL = 6,
    BTW_DEVICE_TYPE_PDA = 7, BTW_DEVICE_TYPE_PPC = 7, palmPDA = 7, PDA = 7,
    BTW_DEVICE_TYPE_HI_FI_AUDIO = 8,
    BTW_DEVICE_TYPE_CAMERA = 9,
    BTW_DEVICE_TYPE_KEYBOARD = 10,
    BTW_DEVICE_TYPE_MOUSE = 11,
    BTW_DEVICE_TYPE_PRINTER = 12,
  }

  public enum BTW_ITEM_STATE
  {
    BTW_ITEM_STATE_DISCONNECTED = 0,
    BTW_ITEM_STATE_CONNECTING = 1,
    BTW_ITEM_STATE_CONNECTED = 2,
    BTW_ITEM_STATE_DISCONNECTING = 3,
  }

  public enum BTW_HEADSET_CONTACT_ACCESS
  {
    BTW_HEADSET_CONTACT_DONT_ACCESS = 0,
    BTW_HEADSET_CONTACT_ACCESS = 1,
    BTW_HEADSET_CONTACT_ACCESS_ALONG_WITH_DISPLAY_NAME = 2,
  }

  /// <summary>
  /// Object types that backup and restore report; the same codes as BTWConfig.BTW_CLASS_*.
  /// </summary>
  public enum datasourceDefines
  {
    DATASOURCE_eCONTACTS = 1,
    DATASOURCE_eCALENDAR = 4,
    DATASOURCE_eNOTES = 16,
    DATASOURCE_eMESSAGES = 32,
  }

  public delegate void _ObjectParseCallback(long bda, BTWPIMObject obj, object userData);
  public delegate void _ObjectParseVCalCallback(long bda, BTWVCalObject obj, object userData);
  /// <summary>
  /// A service's status changed; lStatus 0 is success, otherwise the stack's error code.
  /// </summary>
  public delegate void _OnServiceStatusChange(long bda, object userData, int lStatus);
  public delegate void _onDeviceChange(object userData);
  public delegate void _onFTPRefresh(long bdAddr, uint dwCurrentFolderID, ArrayList folderIDs, ArrayList folderNames, object userData);
  public delegate void _onFTPSendCompletion(long bdAddr, int lError, object userData);
  public delegate void _BackupStatus(long bda, uint dwObjectType, uint nCurrent, uint nTotal, object userData);
  public delegate void _BackupObjectStatus(long bda, uint dwObjectType, uint nAction, string strObjectName, object userData);
  public delegate void _onSyncAbort(long bdAddr, int lError, object userData);
  public delegate void _onSyncProgress(long bda, int lDataType, int lCurrent, int lTotal, int lError, object userData);
  public delegate void _onSyncSynchronize(long bda, int lError, object userData);
  public delegate void _onSyncObject(long bda, int lDataType, int lAction, string strObjName, object userData);
}
