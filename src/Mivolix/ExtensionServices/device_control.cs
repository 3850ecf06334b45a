namespace Mivolix.ExtensionServices;
/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control", ConfigurationName="device_control")]
public interface device_control {

    // CODEGEN: Generating message contract since the wrapper name (get_service_informationRequest) of message get_service_informationRequest1 does not match the default value (get_service_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_service_informa" +
        "tion", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    get_service_informationResponse1 get_service_information(get_service_informationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_service_informa" +
        "tion", ReplyAction="*")]
    System.Threading.Tasks.Task<get_service_informationResponse1> get_service_informationAsync(get_service_informationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (restart_deviceRequest) of message restart_deviceRequest1 does not match the default value (restart_device)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/restart_device", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    restart_deviceResponse1 restart_device(restart_deviceRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/restart_device", ReplyAction="*")]
    System.Threading.Tasks.Task<restart_deviceResponse1> restart_deviceAsync(restart_deviceRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (restart_networkRequest) of message restart_networkRequest1 does not match the default value (restart_network)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/restart_network", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    restart_networkResponse1 restart_network(restart_networkRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/restart_network", ReplyAction="*")]
    System.Threading.Tasks.Task<restart_networkResponse1> restart_networkAsync(restart_networkRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (reset_factory_defaultRequest) of message reset_factory_defaultRequest1 does not match the default value (reset_factory_default)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/reset_factory_def" +
        "ault", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    reset_factory_defaultResponse1 reset_factory_default(reset_factory_defaultRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/reset_factory_def" +
        "ault", ReplyAction="*")]
    System.Threading.Tasks.Task<reset_factory_defaultResponse1> reset_factory_defaultAsync(reset_factory_defaultRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (get_option_kit_informationRequest) of message get_option_kit_informationRequest1 does not match the default value (get_option_kit_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_option_kit_inf" +
        "ormation", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    get_option_kit_informationResponse1 get_option_kit_information(get_option_kit_informationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_option_kit_inf" +
        "ormation", ReplyAction="*")]
    System.Threading.Tasks.Task<get_option_kit_informationResponse1> get_option_kit_informationAsync(get_option_kit_informationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (activate_option_kitRequest) of message activate_option_kitRequest1 does not match the default value (activate_option_kit)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/activate_option_kit" +
        "", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    activate_option_kitResponse1 activate_option_kit(activate_option_kitRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/activate_option_kit" +
        "", ReplyAction="*")]
    System.Threading.Tasks.Task<activate_option_kitResponse1> activate_option_kitAsync(activate_option_kitRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (register_to_google_cloud_printRequest) of message register_to_google_cloud_printRequest1 does not match the default value (register_to_google_cloud_print)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/register_to_google_c" +
        "loud_print", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    register_to_google_cloud_printResponse1 register_to_google_cloud_print(register_to_google_cloud_printRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/register_to_google_c" +
        "loud_print", ReplyAction="*")]
    System.Threading.Tasks.Task<register_to_google_cloud_printResponse1> register_to_google_cloud_printAsync(register_to_google_cloud_printRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (unregister_from_google_cloud_printRequest) of message unregister_from_google_cloud_printRequest1 does not match the default value (unregister_from_google_cloud_print)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/unregister_from_goo" +
        "gle_cloud_print", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    unregister_from_google_cloud_printResponse1 unregister_from_google_cloud_print(unregister_from_google_cloud_printRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/unregister_from_goo" +
        "gle_cloud_print", ReplyAction="*")]
    System.Threading.Tasks.Task<unregister_from_google_cloud_printResponse1> unregister_from_google_cloud_printAsync(unregister_from_google_cloud_printRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (check_google_cloud_print_registration_statusRequest) of message check_google_cloud_print_registration_statusRequest1 does not match the default value (check_google_cloud_print_registration_status)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/check_google_clou" +
        "d_print_registration_status", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    check_google_cloud_print_registration_statusResponse1 check_google_cloud_print_registration_status(check_google_cloud_print_registration_statusRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/check_google_clou" +
        "d_print_registration_status", ReplyAction="*")]
    System.Threading.Tasks.Task<check_google_cloud_print_registration_statusResponse1> check_google_cloud_print_registration_statusAsync(check_google_cloud_print_registration_statusRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (create_wifi_access_point_enumerationRequest) of message create_wifi_access_point_enumerationRequest1 does not match the default value (create_wifi_access_point_enumeration)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/create_wifi_access" +
        "_point_enumeration", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    create_wifi_access_point_enumerationResponse1 create_wifi_access_point_enumeration(create_wifi_access_point_enumerationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/create_wifi_access" +
        "_point_enumeration", ReplyAction="*")]
    System.Threading.Tasks.Task<create_wifi_access_point_enumerationResponse1> create_wifi_access_point_enumerationAsync(create_wifi_access_point_enumerationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (get_wifi_access_point_informationRequest) of message get_wifi_access_point_informationRequest1 does not match the default value (get_wifi_access_point_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_wifi_access_p" +
        "oint_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    get_wifi_access_point_informationResponse1 get_wifi_access_point_information(get_wifi_access_point_informationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_wifi_access_p" +
        "oint_information", ReplyAction="*")]
    System.Threading.Tasks.Task<get_wifi_access_point_informationResponse1> get_wifi_access_point_informationAsync(get_wifi_access_point_informationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (destroy_wifi_access_point_enumerationRequest) of message destroy_wifi_access_point_enumerationRequest1 does not match the default value (destroy_wifi_access_point_enumeration)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/destroy_wifi_acce" +
        "ss_point_enumeration", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    destroy_wifi_access_point_enumerationResponse1 destroy_wifi_access_point_enumeration(destroy_wifi_access_point_enumerationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/destroy_wifi_acce" +
        "ss_point_enumeration", ReplyAction="*")]
    System.Threading.Tasks.Task<destroy_wifi_access_point_enumerationResponse1> destroy_wifi_access_point_enumerationAsync(destroy_wifi_access_point_enumerationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (connect_wifi_access_pointRequest) of message connect_wifi_access_pointRequest1 does not match the default value (connect_wifi_access_point)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/connect_wifi_acce" +
        "ss_point", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    connect_wifi_access_pointResponse1 connect_wifi_access_point(connect_wifi_access_pointRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/connect_wifi_acce" +
        "ss_point", ReplyAction="*")]
    System.Threading.Tasks.Task<connect_wifi_access_pointResponse1> connect_wifi_access_pointAsync(connect_wifi_access_pointRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (check_wifi_access_point_link_statusRequest) of message check_wifi_access_point_link_statusRequest1 does not match the default value (check_wifi_access_point_link_status)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/check_wifi_access" +
        "_point_link_status", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    check_wifi_access_point_link_statusResponse1 check_wifi_access_point_link_status(check_wifi_access_point_link_statusRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/check_wifi_access" +
        "_point_link_status", ReplyAction="*")]
    System.Threading.Tasks.Task<check_wifi_access_point_link_statusResponse1> check_wifi_access_point_link_statusAsync(check_wifi_access_point_link_statusRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (delete_wifi_persistent_informationRequest) of message delete_wifi_persistent_informationRequest1 does not match the default value (delete_wifi_persistent_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/delete_wifi_pers" +
        "istent_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    delete_wifi_persistent_informationResponse1 delete_wifi_persistent_information(delete_wifi_persistent_informationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/delete_wifi_pers" +
        "istent_information", ReplyAction="*")]
    System.Threading.Tasks.Task<delete_wifi_persistent_informationResponse1> delete_wifi_persistent_informationAsync(delete_wifi_persistent_informationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (shutdown_deviceRequest) of message shutdown_deviceRequest1 does not match the default value (shutdown_device)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/shutdown_device", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    shutdown_deviceResponse1 shutdown_device(shutdown_deviceRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/shutdown_device", ReplyAction="*")]
    System.Threading.Tasks.Task<shutdown_deviceResponse1> shutdown_deviceAsync(shutdown_deviceRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (import_paper_catalog_informationRequest) of message import_paper_catalog_informationRequest does not match the default value (import_paper_catalog_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/import_paper_catal" +
        "og_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    import_paper_catalog_informationResponse1 import_paper_catalog_information(import_paper_catalog_informationRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/import_paper_catal" +
        "og_information", ReplyAction="*")]
    System.Threading.Tasks.Task<import_paper_catalog_informationResponse1> import_paper_catalog_informationAsync(import_paper_catalog_informationRequest request);
    
    // CODEGEN: Generating message contract since the wrapper name (export_paper_catalog_informationRequest) of message export_paper_catalog_informationRequest1 does not match the default value (export_paper_catalog_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/export_paper_catal" +
        "og_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    export_paper_catalog_informationResponse1 export_paper_catalog_information(export_paper_catalog_informationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/export_paper_catal" +
        "og_information", ReplyAction="*")]
    System.Threading.Tasks.Task<export_paper_catalog_informationResponse1> export_paper_catalog_informationAsync(export_paper_catalog_informationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (create_paper_catalog_profile_enumerationRequest) of message create_paper_catalog_profile_enumerationRequest1 does not match the default value (create_paper_catalog_profile_enumeration)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/create_paper_catal" +
        "og_profile_enumeration", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    create_paper_catalog_profile_enumerationResponse1 create_paper_catalog_profile_enumeration(create_paper_catalog_profile_enumerationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/create_paper_catal" +
        "og_profile_enumeration", ReplyAction="*")]
    System.Threading.Tasks.Task<create_paper_catalog_profile_enumerationResponse1> create_paper_catalog_profile_enumerationAsync(create_paper_catalog_profile_enumerationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (get_paper_catalog_profile_informationRequest) of message get_paper_catalog_profile_informationRequest1 does not match the default value (get_paper_catalog_profile_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_paper_catalog_" +
        "profile_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    get_paper_catalog_profile_informationResponse1 get_paper_catalog_profile_information(get_paper_catalog_profile_informationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_paper_catalog_" +
        "profile_information", ReplyAction="*")]
    System.Threading.Tasks.Task<get_paper_catalog_profile_informationResponse1> get_paper_catalog_profile_informationAsync(get_paper_catalog_profile_informationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (destroy_paper_catalog_profile_enumerationRequest) of message destroy_paper_catalog_profile_enumerationRequest1 does not match the default value (destroy_paper_catalog_profile_enumeration)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/destroy_paper_cata" +
        "log_profile_enumeration", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    destroy_paper_catalog_profile_enumerationResponse1 destroy_paper_catalog_profile_enumeration(destroy_paper_catalog_profile_enumerationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/destroy_paper_cata" +
        "log_profile_enumeration", ReplyAction="*")]
    System.Threading.Tasks.Task<destroy_paper_catalog_profile_enumerationResponse1> destroy_paper_catalog_profile_enumerationAsync(destroy_paper_catalog_profile_enumerationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (update_paper_profile_informationRequest) of message update_paper_profile_informationRequest does not match the default value (update_paper_profile_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/update_paper_profi" +
        "le_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    update_paper_profile_informationResponse1 update_paper_profile_information(update_paper_profile_informationRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/update_paper_profi" +
        "le_information", ReplyAction="*")]
    System.Threading.Tasks.Task<update_paper_profile_informationResponse1> update_paper_profile_informationAsync(update_paper_profile_informationRequest request);
    
    // CODEGEN: Generating message contract since the wrapper name (get_security_setting_informationRequest) of message get_security_setting_informationRequest1 does not match the default value (get_security_setting_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_security_setti" +
        "ng_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    get_security_setting_informationResponse1 get_security_setting_information(get_security_setting_informationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_security_setti" +
        "ng_information", ReplyAction="*")]
    System.Threading.Tasks.Task<get_security_setting_informationResponse1> get_security_setting_informationAsync(get_security_setting_informationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (set_security_setting_informationRequest) of message set_security_setting_informationRequest1 does not match the default value (set_security_setting_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/set_security_setti" +
        "ng_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    set_security_setting_informationResponse1 set_security_setting_information(set_security_setting_informationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/set_security_setti" +
        "ng_information", ReplyAction="*")]
    System.Threading.Tasks.Task<set_security_setting_informationResponse1> set_security_setting_informationAsync(set_security_setting_informationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (get_device_logs_informationRequest) of message get_device_logs_informationRequest1 does not match the default value (get_device_logs_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_device_logs_i" +
        "nformation", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    get_device_logs_informationResponse1 get_device_logs_information(get_device_logs_informationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_device_logs_i" +
        "nformation", ReplyAction="*")]
    System.Threading.Tasks.Task<get_device_logs_informationResponse1> get_device_logs_informationAsync(get_device_logs_informationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (get_export_fileRequest) of message get_export_fileRequest1 does not match the default value (get_export_file)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_export_file", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    get_export_fileResponse1 get_export_file(get_export_fileRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_export_file", ReplyAction="*")]
    System.Threading.Tasks.Task<get_export_fileResponse1> get_export_fileAsync(get_export_fileRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (send_export_fileRequest) of message send_export_fileRequest1 does not match the default value (send_export_file)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/send_export_file", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    send_export_fileResponse1 send_export_file(send_export_fileRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/send_export_file", ReplyAction="*")]
    System.Threading.Tasks.Task<send_export_fileResponse1> send_export_fileAsync(send_export_fileRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (import_media_profile_informationRequest) of message import_media_profile_informationRequest does not match the default value (import_media_profile_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/import_media_profi" +
        "le_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    import_media_profile_informationResponse1 import_media_profile_information(import_media_profile_informationRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/import_media_profi" +
        "le_information", ReplyAction="*")]
    System.Threading.Tasks.Task<import_media_profile_informationResponse1> import_media_profile_informationAsync(import_media_profile_informationRequest request);
    
    // CODEGEN: Generating message contract since the wrapper name (export_media_profile_informationRequest) of message export_media_profile_informationRequest1 does not match the default value (export_media_profile_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/export_media_profi" +
        "le_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    export_media_profile_informationResponse1 export_media_profile_information(export_media_profile_informationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/export_media_profi" +
        "le_information", ReplyAction="*")]
    System.Threading.Tasks.Task<export_media_profile_informationResponse1> export_media_profile_informationAsync(export_media_profile_informationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (create_media_profile_enumerationRequest) of message create_media_profile_enumerationRequest1 does not match the default value (create_media_profile_enumeration)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/create_media_prof" +
        "ile_enumeration", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    create_media_profile_enumerationResponse1 create_media_profile_enumeration(create_media_profile_enumerationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/create_media_prof" +
        "ile_enumeration", ReplyAction="*")]
    System.Threading.Tasks.Task<create_media_profile_enumerationResponse1> create_media_profile_enumerationAsync(create_media_profile_enumerationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (get_media_profile_informationRequest) of message get_media_profile_informationRequest1 does not match the default value (get_media_profile_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_media_profile" +
        "_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    get_media_profile_informationResponse1 get_media_profile_information(get_media_profile_informationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_media_profile" +
        "_information", ReplyAction="*")]
    System.Threading.Tasks.Task<get_media_profile_informationResponse1> get_media_profile_informationAsync(get_media_profile_informationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (destroy_media_profile_enumerationRequest) of message destroy_media_profile_enumerationRequest1 does not match the default value (destroy_media_profile_enumeration)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/destroy_media_pro" +
        "file_enumeration", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    destroy_media_profile_enumerationResponse1 destroy_media_profile_enumeration(destroy_media_profile_enumerationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/destroy_media_pro" +
        "file_enumeration", ReplyAction="*")]
    System.Threading.Tasks.Task<destroy_media_profile_enumerationResponse1> destroy_media_profile_enumerationAsync(destroy_media_profile_enumerationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (add_media_profile_informationRequest) of message add_media_profile_informationRequest does not match the default value (add_media_profile_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/add_media_profile" +
        "_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    add_media_profile_informationResponse1 add_media_profile_information(add_media_profile_informationRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/add_media_profile" +
        "_information", ReplyAction="*")]
    System.Threading.Tasks.Task<add_media_profile_informationResponse1> add_media_profile_informationAsync(add_media_profile_informationRequest request);
    
    // CODEGEN: Generating message contract since the wrapper name (update_media_profile_informationRequest) of message update_media_profile_informationRequest does not match the default value (update_media_profile_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/update_media_prof" +
        "ile_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    update_media_profile_informationResponse1 update_media_profile_information(update_media_profile_informationRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/update_media_prof" +
        "ile_information", ReplyAction="*")]
    System.Threading.Tasks.Task<update_media_profile_informationResponse1> update_media_profile_informationAsync(update_media_profile_informationRequest request);
    
    // CODEGEN: Generating message contract since the wrapper name (delete_media_profile_informationRequest) of message delete_media_profile_informationRequest does not match the default value (delete_media_profile_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/delete_media_prof" +
        "ile_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    delete_media_profile_informationResponse1 delete_media_profile_information(delete_media_profile_informationRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/delete_media_prof" +
        "ile_information", ReplyAction="*")]
    System.Threading.Tasks.Task<delete_media_profile_informationResponse1> delete_media_profile_informationAsync(delete_media_profile_informationRequest request);
    
    // CODEGEN: Generating message contract since the wrapper name (search_media_profile_by_nameRequest) of message search_media_profile_by_nameRequest1 does not match the default value (search_media_profile_by_name)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/search_media_profi" +
        "le_by_name", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    search_media_profile_by_nameResponse1 search_media_profile_by_name(search_media_profile_by_nameRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/search_media_profi" +
        "le_by_name", ReplyAction="*")]
    System.Threading.Tasks.Task<search_media_profile_by_nameResponse1> search_media_profile_by_nameAsync(search_media_profile_by_nameRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (import_size_profile_informationRequest) of message import_size_profile_informationRequest does not match the default value (import_size_profile_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/import_size_profi" +
        "le_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    import_size_profile_informationResponse1 import_size_profile_information(import_size_profile_informationRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/import_size_profi" +
        "le_information", ReplyAction="*")]
    System.Threading.Tasks.Task<import_size_profile_informationResponse1> import_size_profile_informationAsync(import_size_profile_informationRequest request);
    
    // CODEGEN: Generating message contract since the wrapper name (export_size_profile_informationRequest) of message export_size_profile_informationRequest1 does not match the default value (export_size_profile_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/export_size_profi" +
        "le_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    export_size_profile_informationResponse1 export_size_profile_information(export_size_profile_informationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/export_size_profi" +
        "le_information", ReplyAction="*")]
    System.Threading.Tasks.Task<export_size_profile_informationResponse1> export_size_profile_informationAsync(export_size_profile_informationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (create_size_profile_enumerationRequest) of message create_size_profile_enumerationRequest1 does not match the default value (create_size_profile_enumeration)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/create_size_prof" +
        "ile_enumeration", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    create_size_profile_enumerationResponse1 create_size_profile_enumeration(create_size_profile_enumerationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/create_size_prof" +
        "ile_enumeration", ReplyAction="*")]
    System.Threading.Tasks.Task<create_size_profile_enumerationResponse1> create_size_profile_enumerationAsync(create_size_profile_enumerationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (get_size_profile_informationRequest) of message get_size_profile_informationRequest1 does not match the default value (get_size_profile_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_size_profile" +
        "_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    get_size_profile_informationResponse1 get_size_profile_information(get_size_profile_informationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_size_profile" +
        "_information", ReplyAction="*")]
    System.Threading.Tasks.Task<get_size_profile_informationResponse1> get_size_profile_informationAsync(get_size_profile_informationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (destroy_size_profile_enumerationRequest) of message destroy_size_profile_enumerationRequest1 does not match the default value (destroy_size_profile_enumeration)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/destroy_size_prof" +
        "ile_enumeration", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    destroy_size_profile_enumerationResponse1 destroy_size_profile_enumeration(destroy_size_profile_enumerationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/destroy_size_prof" +
        "ile_enumeration", ReplyAction="*")]
    System.Threading.Tasks.Task<destroy_size_profile_enumerationResponse1> destroy_size_profile_enumerationAsync(destroy_size_profile_enumerationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (add_size_profile_informationRequest) of message add_size_profile_informationRequest does not match the default value (add_size_profile_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/add_size_profile" +
        "_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    add_size_profile_informationResponse1 add_size_profile_information(add_size_profile_informationRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/add_size_profile" +
        "_information", ReplyAction="*")]
    System.Threading.Tasks.Task<add_size_profile_informationResponse1> add_size_profile_informationAsync(add_size_profile_informationRequest request);
    
    // CODEGEN: Generating message contract since the wrapper name (update_size_profile_informationRequest) of message update_size_profile_informationRequest does not match the default value (update_size_profile_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/update_size_prof" +
        "ile_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    update_size_profile_informationResponse1 update_size_profile_information(update_size_profile_informationRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/update_size_prof" +
        "ile_information", ReplyAction="*")]
    System.Threading.Tasks.Task<update_size_profile_informationResponse1> update_size_profile_informationAsync(update_size_profile_informationRequest request);
    
    // CODEGEN: Generating message contract since the wrapper name (delete_size_profile_informationRequest) of message delete_size_profile_informationRequest does not match the default value (delete_size_profile_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/delete_size_prof" +
        "ile_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    delete_size_profile_informationResponse1 delete_size_profile_information(delete_size_profile_informationRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/delete_size_prof" +
        "ile_information", ReplyAction="*")]
    System.Threading.Tasks.Task<delete_size_profile_informationResponse1> delete_size_profile_informationAsync(delete_size_profile_informationRequest request);
    
    // CODEGEN: Generating message contract since the wrapper name (search_size_profile_by_nameRequest) of message search_size_profile_by_nameRequest1 does not match the default value (search_size_profile_by_name)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/search_size_prof" +
        "ile_by_name", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    search_size_profile_by_nameResponse1 search_size_profile_by_name(search_size_profile_by_nameRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/search_size_prof" +
        "ile_by_name", ReplyAction="*")]
    System.Threading.Tasks.Task<search_size_profile_by_nameResponse1> search_size_profile_by_nameAsync(search_size_profile_by_nameRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (get_media_catalog_capabilityRequest) of message get_media_catalog_capabilityRequest1 does not match the default value (get_media_catalog_capability)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_media_catalo" +
        "g_capability", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    get_media_catalog_capabilityResponse1 get_media_catalog_capability(get_media_catalog_capabilityRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_media_catalo" +
        "g_capability", ReplyAction="*")]
    System.Threading.Tasks.Task<get_media_catalog_capabilityResponse1> get_media_catalog_capabilityAsync(get_media_catalog_capabilityRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (set_direct_wifi_settingRequest) of message set_direct_wifi_settingRequest1 does not match the default value (set_direct_wifi_setting)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/set_direct_wifi_s" +
        "etting", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    set_direct_wifi_settingResponse1 set_direct_wifi_setting(set_direct_wifi_settingRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/set_direct_wifi_s" +
        "etting", ReplyAction="*")]
    System.Threading.Tasks.Task<set_direct_wifi_settingResponse1> set_direct_wifi_settingAsync(set_direct_wifi_settingRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (get_direct_wifi_action_informationRequest) of message get_direct_wifi_action_informationRequest1 does not match the default value (get_direct_wifi_action_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_direct_wifi_ac" +
        "tion_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    get_direct_wifi_action_informationResponse1 get_direct_wifi_action_information(get_direct_wifi_action_informationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_direct_wifi_ac" +
        "tion_information", ReplyAction="*")]
    System.Threading.Tasks.Task<get_direct_wifi_action_informationResponse1> get_direct_wifi_action_informationAsync(get_direct_wifi_action_informationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (cancel_direct_wifi_settingRequest) of message cancel_direct_wifi_settingRequest1 does not match the default value (cancel_direct_wifi_setting)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/cancel_direct_wifi" +
        "_setting", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    cancel_direct_wifi_settingResponse1 cancel_direct_wifi_setting(cancel_direct_wifi_settingRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/cancel_direct_wifi" +
        "_setting", ReplyAction="*")]
    System.Threading.Tasks.Task<cancel_direct_wifi_settingResponse1> cancel_direct_wifi_settingAsync(cancel_direct_wifi_settingRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (set_cloud_interface_informationRequest) of message set_cloud_interface_informationRequest1 does not match the default value (set_cloud_interface_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/set_cloud_interfac" +
        "e_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    set_cloud_interface_informationResponse1 set_cloud_interface_information(set_cloud_interface_informationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/set_cloud_interfac" +
        "e_information", ReplyAction="*")]
    System.Threading.Tasks.Task<set_cloud_interface_informationResponse1> set_cloud_interface_informationAsync(set_cloud_interface_informationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (get_cloud_interface_informationRequest) of message get_cloud_interface_informationRequest1 does not match the default value (get_cloud_interface_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_cloud_interfa" +
        "ce_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    get_cloud_interface_informationResponse1 get_cloud_interface_information(get_cloud_interface_informationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_cloud_interfa" +
        "ce_information", ReplyAction="*")]
    System.Threading.Tasks.Task<get_cloud_interface_informationResponse1> get_cloud_interface_informationAsync(get_cloud_interface_informationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (create_wifi_access_point_enumeration_easy_setupRequest) of message create_wifi_access_point_enumeration_easy_setupRequest1 does not match the default value (create_wifi_access_point_enumeration_easy_setup)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/create_wifi_access" +
        "_point_enumeration_easy_setup", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    create_wifi_access_point_enumeration_easy_setupResponse1 create_wifi_access_point_enumeration_easy_setup(create_wifi_access_point_enumeration_easy_setupRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/create_wifi_access" +
        "_point_enumeration_easy_setup", ReplyAction="*")]
    System.Threading.Tasks.Task<create_wifi_access_point_enumeration_easy_setupResponse1> create_wifi_access_point_enumeration_easy_setupAsync(create_wifi_access_point_enumeration_easy_setupRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (get_wifi_access_point_information_easy_setupRequest) of message get_wifi_access_point_information_easy_setupRequest1 does not match the default value (get_wifi_access_point_information_easy_setup)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_wifi_access_p" +
        "oint_information_easy_setup", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    get_wifi_access_point_information_easy_setupResponse1 get_wifi_access_point_information_easy_setup(get_wifi_access_point_information_easy_setupRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_wifi_access_p" +
        "oint_information_easy_setup", ReplyAction="*")]
    System.Threading.Tasks.Task<get_wifi_access_point_information_easy_setupResponse1> get_wifi_access_point_information_easy_setupAsync(get_wifi_access_point_information_easy_setupRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (destroy_wifi_access_point_enumeration_easy_setupRequest) of message destroy_wifi_access_point_enumeration_easy_setupRequest1 does not match the default value (destroy_wifi_access_point_enumeration_easy_setup)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/destroy_wifi_acce" +
        "ss_point_enumeration_easy_setup", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    destroy_wifi_access_point_enumeration_easy_setupResponse1 destroy_wifi_access_point_enumeration_easy_setup(destroy_wifi_access_point_enumeration_easy_setupRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/destroy_wifi_acce" +
        "ss_point_enumeration_easy_setup", ReplyAction="*")]
    System.Threading.Tasks.Task<destroy_wifi_access_point_enumeration_easy_setupResponse1> destroy_wifi_access_point_enumeration_easy_setupAsync(destroy_wifi_access_point_enumeration_easy_setupRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (connect_wifi_access_point_easy_setupRequest) of message connect_wifi_access_point_easy_setupRequest1 does not match the default value (connect_wifi_access_point_easy_setup)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/connect_wifi_acce" +
        "ss_point_easy_setup", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    connect_wifi_access_point_easy_setupResponse1 connect_wifi_access_point_easy_setup(connect_wifi_access_point_easy_setupRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/connect_wifi_acce" +
        "ss_point_easy_setup", ReplyAction="*")]
    System.Threading.Tasks.Task<connect_wifi_access_point_easy_setupResponse1> connect_wifi_access_point_easy_setupAsync(connect_wifi_access_point_easy_setupRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (check_wifi_access_point_link_status_easy_setupRequest) of message check_wifi_access_point_link_status_easy_setupRequest1 does not match the default value (check_wifi_access_point_link_status_easy_setup)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/check_wifi_access" +
        "_point_link_status_easy_setup", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    check_wifi_access_point_link_status_easy_setupResponse1 check_wifi_access_point_link_status_easy_setup(check_wifi_access_point_link_status_easy_setupRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/check_wifi_access" +
        "_point_link_status_easy_setup", ReplyAction="*")]
    System.Threading.Tasks.Task<check_wifi_access_point_link_status_easy_setupResponse1> check_wifi_access_point_link_status_easy_setupAsync(check_wifi_access_point_link_status_easy_setupRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (add_cloud_access_account_informationRequest) of message add_cloud_access_account_informationRequest does not match the default value (add_cloud_access_account_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/add_cloud_access_a" +
        "ccount_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    add_cloud_access_account_informationResponse1 add_cloud_access_account_information(add_cloud_access_account_informationRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/add_cloud_access_a" +
        "ccount_information", ReplyAction="*")]
    System.Threading.Tasks.Task<add_cloud_access_account_informationResponse1> add_cloud_access_account_informationAsync(add_cloud_access_account_informationRequest request);
    
    // CODEGEN: Generating message contract since the wrapper name (update_cloud_access_account_informationRequest) of message update_cloud_access_account_informationRequest does not match the default value (update_cloud_access_account_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/update_cloud_acces" +
        "s_account_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    update_cloud_access_account_informationResponse1 update_cloud_access_account_information(update_cloud_access_account_informationRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/update_cloud_acces" +
        "s_account_information", ReplyAction="*")]
    System.Threading.Tasks.Task<update_cloud_access_account_informationResponse1> update_cloud_access_account_informationAsync(update_cloud_access_account_informationRequest request);
    
    // CODEGEN: Generating message contract since the wrapper name (delete_cloud_access_account_informationRequest) of message delete_cloud_access_account_informationRequest does not match the default value (delete_cloud_access_account_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/delete_cloud_acces" +
        "s_account_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    delete_cloud_access_account_informationResponse1 delete_cloud_access_account_information(delete_cloud_access_account_informationRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/delete_cloud_acces" +
        "s_account_information", ReplyAction="*")]
    System.Threading.Tasks.Task<delete_cloud_access_account_informationResponse1> delete_cloud_access_account_informationAsync(delete_cloud_access_account_informationRequest request);
    
    // CODEGEN: Generating message contract since the wrapper name (search_cloud_access_account_information_by_idRequest) of message search_cloud_access_account_information_by_idRequest1 does not match the default value (search_cloud_access_account_information_by_id)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/search_cloud_acce" +
        "ss_account_information_by_id", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    search_cloud_access_account_information_by_idResponse1 search_cloud_access_account_information_by_id(search_cloud_access_account_information_by_idRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/search_cloud_acce" +
        "ss_account_information_by_id", ReplyAction="*")]
    System.Threading.Tasks.Task<search_cloud_access_account_information_by_idResponse1> search_cloud_access_account_information_by_idAsync(search_cloud_access_account_information_by_idRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (search_cloud_access_account_information_by_nameRequest) of message search_cloud_access_account_information_by_nameRequest1 does not match the default value (search_cloud_access_account_information_by_name)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/search_cloud_acce" +
        "ss_account_information_by_name", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    search_cloud_access_account_information_by_nameResponse1 search_cloud_access_account_information_by_name(search_cloud_access_account_information_by_nameRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/search_cloud_acce" +
        "ss_account_information_by_name", ReplyAction="*")]
    System.Threading.Tasks.Task<search_cloud_access_account_information_by_nameResponse1> search_cloud_access_account_information_by_nameAsync(search_cloud_access_account_information_by_nameRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (get_cloud_access_account_information_countRequest) of message get_cloud_access_account_information_countRequest1 does not match the default value (get_cloud_access_account_information_count)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_cloud_access_" +
        "account_information_count", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    get_cloud_access_account_information_countResponse1 get_cloud_access_account_information_count(get_cloud_access_account_information_countRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_cloud_access_" +
        "account_information_count", ReplyAction="*")]
    System.Threading.Tasks.Task<get_cloud_access_account_information_countResponse1> get_cloud_access_account_information_countAsync(get_cloud_access_account_information_countRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (create_cloud_access_account_information_enumerationRequest) of message create_cloud_access_account_information_enumerationRequest1 does not match the default value (create_cloud_access_account_information_enumeration)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/create_cloud_acce" +
        "ss_account_information_enumeration", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    create_cloud_access_account_information_enumerationResponse1 create_cloud_access_account_information_enumeration(create_cloud_access_account_information_enumerationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/create_cloud_acce" +
        "ss_account_information_enumeration", ReplyAction="*")]
    System.Threading.Tasks.Task<create_cloud_access_account_information_enumerationResponse1> create_cloud_access_account_information_enumerationAsync(create_cloud_access_account_information_enumerationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (get_cloud_access_account_information_listRequest) of message get_cloud_access_account_information_listRequest1 does not match the default value (get_cloud_access_account_information_list)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_cloud_access_" +
        "account_information_list", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    get_cloud_access_account_information_listResponse1 get_cloud_access_account_information_list(get_cloud_access_account_information_listRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/get_cloud_access_" +
        "account_information_list", ReplyAction="*")]
    System.Threading.Tasks.Task<get_cloud_access_account_information_listResponse1> get_cloud_access_account_information_listAsync(get_cloud_access_account_information_listRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (destroy_cloud_access_account_information_enumerationRequest) of message destroy_cloud_access_account_information_enumerationRequest1 does not match the default value (destroy_cloud_access_account_information_enumeration)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/destroy_cloud_ac" +
        "cess_account_information_enumeration", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    destroy_cloud_access_account_information_enumerationResponse1 destroy_cloud_access_account_information_enumeration(destroy_cloud_access_account_information_enumerationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/destroy_cloud_ac" +
        "cess_account_information_enumeration", ReplyAction="*")]
    System.Threading.Tasks.Task<destroy_cloud_access_account_information_enumerationResponse1> destroy_cloud_access_account_information_enumerationAsync(destroy_cloud_access_account_information_enumerationRequest1 request);
    
    // CODEGEN: Generating message contract since the wrapper name (delete_all_cloud_access_account_informationRequest) of message delete_all_cloud_access_account_informationRequest1 does not match the default value (delete_all_cloud_access_account_information)
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/delete_all_cloud_" +
        "access_account_information", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    delete_all_cloud_access_account_informationResponse1 delete_all_cloud_access_account_information(delete_all_cloud_access_account_informationRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.cydalio.com/ws/km-wsdl/information/device_control/delete_all_cloud_" +
        "access_account_information", ReplyAction="*")]
    System.Threading.Tasks.Task<delete_all_cloud_access_account_informationResponse1> delete_all_cloud_access_account_informationAsync(delete_all_cloud_access_account_informationRequest1 request);
}
