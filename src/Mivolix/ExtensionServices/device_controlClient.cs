namespace Mivolix.ExtensionServices {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class device_controlClient : System.ServiceModel.ClientBase<device_control>, device_control {

        public device_controlClient() {
        }
        
        public device_controlClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
            this.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = new System.ServiceModel.Security.X509ServiceCertificateAuthentication();
            this.ClientCredentials.ServiceCertificate.SslCertificateAuthentication.CertificateValidationMode = System.ServiceModel.Security.X509CertificateValidationMode.ChainTrust;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_service_informationResponse1 Mivolix.ExtensionServices.device_control.get_service_information(get_service_informationRequest1 request) {
            return base.Channel.get_service_information(request);
        }
        
        public get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest) {
            get_service_informationRequest1 inValue = new get_service_informationRequest1();
            inValue.get_service_informationRequest = get_service_informationRequest;
            get_service_informationResponse1 retVal = ((device_control)(this)).get_service_information(inValue);
            return retVal.get_service_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<get_service_informationResponse1> Mivolix.ExtensionServices.device_control.get_service_informationAsync(get_service_informationRequest1 request) {
            return base.Channel.get_service_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<get_service_informationResponse1> get_service_informationAsync(get_service_informationRequest get_service_informationRequest) {
            get_service_informationRequest1 inValue = new get_service_informationRequest1();
            inValue.get_service_informationRequest = get_service_informationRequest;
            return ((device_control)(this)).get_service_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        restart_deviceResponse1 Mivolix.ExtensionServices.device_control.restart_device(restart_deviceRequest1 request) {
            return base.Channel.restart_device(request);
        }
        
        public restart_deviceResponse restart_device(restart_deviceRequest restart_deviceRequest) {
            restart_deviceRequest1 inValue = new restart_deviceRequest1();
            inValue.restart_deviceRequest = restart_deviceRequest;
            restart_deviceResponse1 retVal = ((device_control)(this)).restart_device(inValue);
            return retVal.restart_deviceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<restart_deviceResponse1> Mivolix.ExtensionServices.device_control.restart_deviceAsync(restart_deviceRequest1 request) {
            return base.Channel.restart_deviceAsync(request);
        }
        
        public System.Threading.Tasks.Task<restart_deviceResponse1> restart_deviceAsync(restart_deviceRequest restart_deviceRequest) {
            restart_deviceRequest1 inValue = new restart_deviceRequest1();
            inValue.restart_deviceRequest = restart_deviceRequest;
            return ((device_control)(this)).restart_deviceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        restart_networkResponse1 Mivolix.ExtensionServices.device_control.restart_network(restart_networkRequest1 request) {
            return base.Channel.restart_network(request);
        }
        
        public restart_networkResponse restart_network(restart_networkRequest restart_networkRequest) {
            restart_networkRequest1 inValue = new restart_networkRequest1();
            inValue.restart_networkRequest = restart_networkRequest;
            restart_networkResponse1 retVal = ((device_control)(this)).restart_network(inValue);
            return retVal.restart_networkResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<restart_networkResponse1> Mivolix.ExtensionServices.device_control.restart_networkAsync(restart_networkRequest1 request) {
            return base.Channel.restart_networkAsync(request);
        }
        
        public System.Threading.Tasks.Task<restart_networkResponse1> restart_networkAsync(restart_networkRequest restart_networkRequest) {
            restart_networkRequest1 inValue = new restart_networkRequest1();
            inValue.restart_networkRequest = restart_networkRequest;
            return ((device_control)(this)).restart_networkAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        reset_factory_defaultResponse1 Mivolix.ExtensionServices.device_control.reset_factory_default(reset_factory_defaultRequest1 request) {
            return base.Channel.reset_factory_default(request);
        }
        
        public reset_factory_defaultResponse reset_factory_default(reset_factory_defaultRequest reset_factory_defaultRequest) {
            reset_factory_defaultRequest1 inValue = new reset_factory_defaultRequest1();
            inValue.reset_factory_defaultRequest = reset_factory_defaultRequest;
            reset_factory_defaultResponse1 retVal = ((device_control)(this)).reset_factory_default(inValue);
            return retVal.reset_factory_defaultResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<reset_factory_defaultResponse1> Mivolix.ExtensionServices.device_control.reset_factory_defaultAsync(reset_factory_defaultRequest1 request) {
            return base.Channel.reset_factory_defaultAsync(request);
        }
        
        public System.Threading.Tasks.Task<reset_factory_defaultResponse1> reset_factory_defaultAsync(reset_factory_defaultRequest reset_factory_defaultRequest) {
            reset_factory_defaultRequest1 inValue = new reset_factory_defaultRequest1();
            inValue.reset_factory_defaultRequest = reset_factory_defaultRequest;
            return ((device_control)(this)).reset_factory_defaultAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_option_kit_informationResponse1 Mivolix.ExtensionServices.device_control.get_option_kit_information(get_option_kit_informationRequest1 request) {
            return base.Channel.get_option_kit_information(request);
        }
        
        public get_option_kit_informationResponse get_option_kit_information(get_option_kit_informationRequest get_option_kit_informationRequest) {
            get_option_kit_informationRequest1 inValue = new get_option_kit_informationRequest1();
            inValue.get_option_kit_informationRequest = get_option_kit_informationRequest;
            get_option_kit_informationResponse1 retVal = ((device_control)(this)).get_option_kit_information(inValue);
            return retVal.get_option_kit_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<get_option_kit_informationResponse1> Mivolix.ExtensionServices.device_control.get_option_kit_informationAsync(get_option_kit_informationRequest1 request) {
            return base.Channel.get_option_kit_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<get_option_kit_informationResponse1> get_option_kit_informationAsync(get_option_kit_informationRequest get_option_kit_informationRequest) {
            get_option_kit_informationRequest1 inValue = new get_option_kit_informationRequest1();
            inValue.get_option_kit_informationRequest = get_option_kit_informationRequest;
            return ((device_control)(this)).get_option_kit_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        activate_option_kitResponse1 Mivolix.ExtensionServices.device_control.activate_option_kit(activate_option_kitRequest1 request) {
            return base.Channel.activate_option_kit(request);
        }
        
        public activate_option_kitResponse activate_option_kit(activate_option_kitRequest activate_option_kitRequest) {
            activate_option_kitRequest1 inValue = new activate_option_kitRequest1();
            inValue.activate_option_kitRequest = activate_option_kitRequest;
            activate_option_kitResponse1 retVal = ((device_control)(this)).activate_option_kit(inValue);
            return retVal.activate_option_kitResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<activate_option_kitResponse1> Mivolix.ExtensionServices.device_control.activate_option_kitAsync(activate_option_kitRequest1 request) {
            return base.Channel.activate_option_kitAsync(request);
        }
        
        public System.Threading.Tasks.Task<activate_option_kitResponse1> activate_option_kitAsync(activate_option_kitRequest activate_option_kitRequest) {
            activate_option_kitRequest1 inValue = new activate_option_kitRequest1();
            inValue.activate_option_kitRequest = activate_option_kitRequest;
            return ((device_control)(this)).activate_option_kitAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        register_to_google_cloud_printResponse1 Mivolix.ExtensionServices.device_control.register_to_google_cloud_print(register_to_google_cloud_printRequest1 request) {
            return base.Channel.register_to_google_cloud_print(request);
        }
        
        public register_to_google_cloud_printResponse register_to_google_cloud_print(register_to_google_cloud_printRequest register_to_google_cloud_printRequest) {
            register_to_google_cloud_printRequest1 inValue = new register_to_google_cloud_printRequest1();
            inValue.register_to_google_cloud_printRequest = register_to_google_cloud_printRequest;
            register_to_google_cloud_printResponse1 retVal = ((device_control)(this)).register_to_google_cloud_print(inValue);
            return retVal.register_to_google_cloud_printResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<register_to_google_cloud_printResponse1> Mivolix.ExtensionServices.device_control.register_to_google_cloud_printAsync(register_to_google_cloud_printRequest1 request) {
            return base.Channel.register_to_google_cloud_printAsync(request);
        }
        
        public System.Threading.Tasks.Task<register_to_google_cloud_printResponse1> register_to_google_cloud_printAsync(register_to_google_cloud_printRequest register_to_google_cloud_printRequest) {
            register_to_google_cloud_printRequest1 inValue = new register_to_google_cloud_printRequest1();
            inValue.register_to_google_cloud_printRequest = register_to_google_cloud_printRequest;
            return ((device_control)(this)).register_to_google_cloud_printAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        unregister_from_google_cloud_printResponse1 Mivolix.ExtensionServices.device_control.unregister_from_google_cloud_print(unregister_from_google_cloud_printRequest1 request) {
            return base.Channel.unregister_from_google_cloud_print(request);
        }
        
        public unregister_from_google_cloud_printResponse unregister_from_google_cloud_print(unregister_from_google_cloud_printRequest unregister_from_google_cloud_printRequest) {
            unregister_from_google_cloud_printRequest1 inValue = new unregister_from_google_cloud_printRequest1();
            inValue.unregister_from_google_cloud_printRequest = unregister_from_google_cloud_printRequest;
            unregister_from_google_cloud_printResponse1 retVal = ((device_control)(this)).unregister_from_google_cloud_print(inValue);
            return retVal.unregister_from_google_cloud_printResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<unregister_from_google_cloud_printResponse1> Mivolix.ExtensionServices.device_control.unregister_from_google_cloud_printAsync(unregister_from_google_cloud_printRequest1 request) {
            return base.Channel.unregister_from_google_cloud_printAsync(request);
        }
        
        public System.Threading.Tasks.Task<unregister_from_google_cloud_printResponse1> unregister_from_google_cloud_printAsync(unregister_from_google_cloud_printRequest unregister_from_google_cloud_printRequest) {
            unregister_from_google_cloud_printRequest1 inValue = new unregister_from_google_cloud_printRequest1();
            inValue.unregister_from_google_cloud_printRequest = unregister_from_google_cloud_printRequest;
            return ((device_control)(this)).unregister_from_google_cloud_printAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        check_google_cloud_print_registration_statusResponse1 Mivolix.ExtensionServices.device_control.check_google_cloud_print_registration_status(check_google_cloud_print_registration_statusRequest1 request) {
            return base.Channel.check_google_cloud_print_registration_status(request);
        }
        
        public check_google_cloud_print_registration_statusResponse check_google_cloud_print_registration_status(check_google_cloud_print_registration_statusRequest check_google_cloud_print_registration_statusRequest) {
            check_google_cloud_print_registration_statusRequest1 inValue = new check_google_cloud_print_registration_statusRequest1();
            inValue.check_google_cloud_print_registration_statusRequest = check_google_cloud_print_registration_statusRequest;
            check_google_cloud_print_registration_statusResponse1 retVal = ((device_control)(this)).check_google_cloud_print_registration_status(inValue);
            return retVal.check_google_cloud_print_registration_statusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<check_google_cloud_print_registration_statusResponse1> Mivolix.ExtensionServices.device_control.check_google_cloud_print_registration_statusAsync(check_google_cloud_print_registration_statusRequest1 request) {
            return base.Channel.check_google_cloud_print_registration_statusAsync(request);
        }
        
        public System.Threading.Tasks.Task<check_google_cloud_print_registration_statusResponse1> check_google_cloud_print_registration_statusAsync(check_google_cloud_print_registration_statusRequest check_google_cloud_print_registration_statusRequest) {
            check_google_cloud_print_registration_statusRequest1 inValue = new check_google_cloud_print_registration_statusRequest1();
            inValue.check_google_cloud_print_registration_statusRequest = check_google_cloud_print_registration_statusRequest;
            return ((device_control)(this)).check_google_cloud_print_registration_statusAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        create_wifi_access_point_enumerationResponse1 Mivolix.ExtensionServices.device_control.create_wifi_access_point_enumeration(create_wifi_access_point_enumerationRequest1 request) {
            return base.Channel.create_wifi_access_point_enumeration(request);
        }
        
        public create_wifi_access_point_enumerationResponse create_wifi_access_point_enumeration(create_wifi_access_point_enumerationRequest create_wifi_access_point_enumerationRequest) {
            create_wifi_access_point_enumerationRequest1 inValue = new create_wifi_access_point_enumerationRequest1();
            inValue.create_wifi_access_point_enumerationRequest = create_wifi_access_point_enumerationRequest;
            create_wifi_access_point_enumerationResponse1 retVal = ((device_control)(this)).create_wifi_access_point_enumeration(inValue);
            return retVal.create_wifi_access_point_enumerationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<create_wifi_access_point_enumerationResponse1> Mivolix.ExtensionServices.device_control.create_wifi_access_point_enumerationAsync(create_wifi_access_point_enumerationRequest1 request) {
            return base.Channel.create_wifi_access_point_enumerationAsync(request);
        }
        
        public System.Threading.Tasks.Task<create_wifi_access_point_enumerationResponse1> create_wifi_access_point_enumerationAsync(create_wifi_access_point_enumerationRequest create_wifi_access_point_enumerationRequest) {
            create_wifi_access_point_enumerationRequest1 inValue = new create_wifi_access_point_enumerationRequest1();
            inValue.create_wifi_access_point_enumerationRequest = create_wifi_access_point_enumerationRequest;
            return ((device_control)(this)).create_wifi_access_point_enumerationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_wifi_access_point_informationResponse1 Mivolix.ExtensionServices.device_control.get_wifi_access_point_information(get_wifi_access_point_informationRequest1 request) {
            return base.Channel.get_wifi_access_point_information(request);
        }
        
        public get_wifi_access_point_informationResponse get_wifi_access_point_information(get_wifi_access_point_informationRequest get_wifi_access_point_informationRequest) {
            get_wifi_access_point_informationRequest1 inValue = new get_wifi_access_point_informationRequest1();
            inValue.get_wifi_access_point_informationRequest = get_wifi_access_point_informationRequest;
            get_wifi_access_point_informationResponse1 retVal = ((device_control)(this)).get_wifi_access_point_information(inValue);
            return retVal.get_wifi_access_point_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<get_wifi_access_point_informationResponse1> Mivolix.ExtensionServices.device_control.get_wifi_access_point_informationAsync(get_wifi_access_point_informationRequest1 request) {
            return base.Channel.get_wifi_access_point_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<get_wifi_access_point_informationResponse1> get_wifi_access_point_informationAsync(get_wifi_access_point_informationRequest get_wifi_access_point_informationRequest) {
            get_wifi_access_point_informationRequest1 inValue = new get_wifi_access_point_informationRequest1();
            inValue.get_wifi_access_point_informationRequest = get_wifi_access_point_informationRequest;
            return ((device_control)(this)).get_wifi_access_point_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        destroy_wifi_access_point_enumerationResponse1 Mivolix.ExtensionServices.device_control.destroy_wifi_access_point_enumeration(destroy_wifi_access_point_enumerationRequest1 request) {
            return base.Channel.destroy_wifi_access_point_enumeration(request);
        }
        
        public destroy_wifi_access_point_enumerationResponse destroy_wifi_access_point_enumeration(destroy_wifi_access_point_enumerationRequest destroy_wifi_access_point_enumerationRequest) {
            destroy_wifi_access_point_enumerationRequest1 inValue = new destroy_wifi_access_point_enumerationRequest1();
            inValue.destroy_wifi_access_point_enumerationRequest = destroy_wifi_access_point_enumerationRequest;
            destroy_wifi_access_point_enumerationResponse1 retVal = ((device_control)(this)).destroy_wifi_access_point_enumeration(inValue);
            return retVal.destroy_wifi_access_point_enumerationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<destroy_wifi_access_point_enumerationResponse1> Mivolix.ExtensionServices.device_control.destroy_wifi_access_point_enumerationAsync(destroy_wifi_access_point_enumerationRequest1 request) {
            return base.Channel.destroy_wifi_access_point_enumerationAsync(request);
        }
        
        public System.Threading.Tasks.Task<destroy_wifi_access_point_enumerationResponse1> destroy_wifi_access_point_enumerationAsync(destroy_wifi_access_point_enumerationRequest destroy_wifi_access_point_enumerationRequest) {
            destroy_wifi_access_point_enumerationRequest1 inValue = new destroy_wifi_access_point_enumerationRequest1();
            inValue.destroy_wifi_access_point_enumerationRequest = destroy_wifi_access_point_enumerationRequest;
            return ((device_control)(this)).destroy_wifi_access_point_enumerationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        connect_wifi_access_pointResponse1 Mivolix.ExtensionServices.device_control.connect_wifi_access_point(connect_wifi_access_pointRequest1 request) {
            return base.Channel.connect_wifi_access_point(request);
        }
        
        public connect_wifi_access_pointResponse connect_wifi_access_point(connect_wifi_access_pointRequest connect_wifi_access_pointRequest) {
            connect_wifi_access_pointRequest1 inValue = new connect_wifi_access_pointRequest1();
            inValue.connect_wifi_access_pointRequest = connect_wifi_access_pointRequest;
            connect_wifi_access_pointResponse1 retVal = ((device_control)(this)).connect_wifi_access_point(inValue);
            return retVal.connect_wifi_access_pointResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<connect_wifi_access_pointResponse1> Mivolix.ExtensionServices.device_control.connect_wifi_access_pointAsync(connect_wifi_access_pointRequest1 request) {
            return base.Channel.connect_wifi_access_pointAsync(request);
        }
        
        public System.Threading.Tasks.Task<connect_wifi_access_pointResponse1> connect_wifi_access_pointAsync(connect_wifi_access_pointRequest connect_wifi_access_pointRequest) {
            connect_wifi_access_pointRequest1 inValue = new connect_wifi_access_pointRequest1();
            inValue.connect_wifi_access_pointRequest = connect_wifi_access_pointRequest;
            return ((device_control)(this)).connect_wifi_access_pointAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        check_wifi_access_point_link_statusResponse1 Mivolix.ExtensionServices.device_control.check_wifi_access_point_link_status(check_wifi_access_point_link_statusRequest1 request) {
            return base.Channel.check_wifi_access_point_link_status(request);
        }
        
        public check_wifi_access_point_link_statusResponse check_wifi_access_point_link_status(check_wifi_access_point_link_statusRequest check_wifi_access_point_link_statusRequest) {
            check_wifi_access_point_link_statusRequest1 inValue = new check_wifi_access_point_link_statusRequest1();
            inValue.check_wifi_access_point_link_statusRequest = check_wifi_access_point_link_statusRequest;
            check_wifi_access_point_link_statusResponse1 retVal = ((device_control)(this)).check_wifi_access_point_link_status(inValue);
            return retVal.check_wifi_access_point_link_statusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<check_wifi_access_point_link_statusResponse1> Mivolix.ExtensionServices.device_control.check_wifi_access_point_link_statusAsync(check_wifi_access_point_link_statusRequest1 request) {
            return base.Channel.check_wifi_access_point_link_statusAsync(request);
        }
        
        public System.Threading.Tasks.Task<check_wifi_access_point_link_statusResponse1> check_wifi_access_point_link_statusAsync(check_wifi_access_point_link_statusRequest check_wifi_access_point_link_statusRequest) {
            check_wifi_access_point_link_statusRequest1 inValue = new check_wifi_access_point_link_statusRequest1();
            inValue.check_wifi_access_point_link_statusRequest = check_wifi_access_point_link_statusRequest;
            return ((device_control)(this)).check_wifi_access_point_link_statusAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        delete_wifi_persistent_informationResponse1 Mivolix.ExtensionServices.device_control.delete_wifi_persistent_information(delete_wifi_persistent_informationRequest1 request) {
            return base.Channel.delete_wifi_persistent_information(request);
        }
        
        public delete_wifi_persistent_informationResponse delete_wifi_persistent_information(delete_wifi_persistent_informationRequest delete_wifi_persistent_informationRequest) {
            delete_wifi_persistent_informationRequest1 inValue = new delete_wifi_persistent_informationRequest1();
            inValue.delete_wifi_persistent_informationRequest = delete_wifi_persistent_informationRequest;
            delete_wifi_persistent_informationResponse1 retVal = ((device_control)(this)).delete_wifi_persistent_information(inValue);
            return retVal.delete_wifi_persistent_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<delete_wifi_persistent_informationResponse1> Mivolix.ExtensionServices.device_control.delete_wifi_persistent_informationAsync(delete_wifi_persistent_informationRequest1 request) {
            return base.Channel.delete_wifi_persistent_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<delete_wifi_persistent_informationResponse1> delete_wifi_persistent_informationAsync(delete_wifi_persistent_informationRequest delete_wifi_persistent_informationRequest) {
            delete_wifi_persistent_informationRequest1 inValue = new delete_wifi_persistent_informationRequest1();
            inValue.delete_wifi_persistent_informationRequest = delete_wifi_persistent_informationRequest;
            return ((device_control)(this)).delete_wifi_persistent_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        shutdown_deviceResponse1 Mivolix.ExtensionServices.device_control.shutdown_device(shutdown_deviceRequest1 request) {
            return base.Channel.shutdown_device(request);
        }
        
        public shutdown_deviceResponse shutdown_device(shutdown_deviceRequest shutdown_deviceRequest) {
            shutdown_deviceRequest1 inValue = new shutdown_deviceRequest1();
            inValue.shutdown_deviceRequest = shutdown_deviceRequest;
            shutdown_deviceResponse1 retVal = ((device_control)(this)).shutdown_device(inValue);
            return retVal.shutdown_deviceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<shutdown_deviceResponse1> Mivolix.ExtensionServices.device_control.shutdown_deviceAsync(shutdown_deviceRequest1 request) {
            return base.Channel.shutdown_deviceAsync(request);
        }
        
        public System.Threading.Tasks.Task<shutdown_deviceResponse1> shutdown_deviceAsync(shutdown_deviceRequest shutdown_deviceRequest) {
            shutdown_deviceRequest1 inValue = new shutdown_deviceRequest1();
            inValue.shutdown_deviceRequest = shutdown_deviceRequest;
            return ((device_control)(this)).shutdown_deviceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        import_paper_catalog_informationResponse1 Mivolix.ExtensionServices.device_control.import_paper_catalog_information(import_paper_catalog_informationRequest request) {
            return base.Channel.import_paper_catalog_information(request);
        }
        
        public import_paper_catalog_informationResponse import_paper_catalog_information(PAPER_CATALOG_PROFILE_ENTRY[] import_paper_catalog_informationRequest1) {
            import_paper_catalog_informationRequest inValue = new import_paper_catalog_informationRequest();
            inValue.import_paper_catalog_informationRequest1 = import_paper_catalog_informationRequest1;
            import_paper_catalog_informationResponse1 retVal = ((device_control)(this)).import_paper_catalog_information(inValue);
            return retVal.import_paper_catalog_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<import_paper_catalog_informationResponse1> Mivolix.ExtensionServices.device_control.import_paper_catalog_informationAsync(import_paper_catalog_informationRequest request) {
            return base.Channel.import_paper_catalog_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<import_paper_catalog_informationResponse1> import_paper_catalog_informationAsync(PAPER_CATALOG_PROFILE_ENTRY[] import_paper_catalog_informationRequest1) {
            import_paper_catalog_informationRequest inValue = new import_paper_catalog_informationRequest();
            inValue.import_paper_catalog_informationRequest1 = import_paper_catalog_informationRequest1;
            return ((device_control)(this)).import_paper_catalog_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        export_paper_catalog_informationResponse1 Mivolix.ExtensionServices.device_control.export_paper_catalog_information(export_paper_catalog_informationRequest1 request) {
            return base.Channel.export_paper_catalog_information(request);
        }
        
        public export_paper_catalog_informationResponse export_paper_catalog_information(export_paper_catalog_informationRequest export_paper_catalog_informationRequest) {
            export_paper_catalog_informationRequest1 inValue = new export_paper_catalog_informationRequest1();
            inValue.export_paper_catalog_informationRequest = export_paper_catalog_informationRequest;
            export_paper_catalog_informationResponse1 retVal = ((device_control)(this)).export_paper_catalog_information(inValue);
            return retVal.export_paper_catalog_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<export_paper_catalog_informationResponse1> Mivolix.ExtensionServices.device_control.export_paper_catalog_informationAsync(export_paper_catalog_informationRequest1 request) {
            return base.Channel.export_paper_catalog_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<export_paper_catalog_informationResponse1> export_paper_catalog_informationAsync(export_paper_catalog_informationRequest export_paper_catalog_informationRequest) {
            export_paper_catalog_informationRequest1 inValue = new export_paper_catalog_informationRequest1();
            inValue.export_paper_catalog_informationRequest = export_paper_catalog_informationRequest;
            return ((device_control)(this)).export_paper_catalog_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        create_paper_catalog_profile_enumerationResponse1 Mivolix.ExtensionServices.device_control.create_paper_catalog_profile_enumeration(create_paper_catalog_profile_enumerationRequest1 request) {
            return base.Channel.create_paper_catalog_profile_enumeration(request);
        }
        
        public create_paper_catalog_profile_enumerationResponse create_paper_catalog_profile_enumeration(create_paper_catalog_profile_enumerationRequest create_paper_catalog_profile_enumerationRequest) {
            create_paper_catalog_profile_enumerationRequest1 inValue = new create_paper_catalog_profile_enumerationRequest1();
            inValue.create_paper_catalog_profile_enumerationRequest = create_paper_catalog_profile_enumerationRequest;
            create_paper_catalog_profile_enumerationResponse1 retVal = ((device_control)(this)).create_paper_catalog_profile_enumeration(inValue);
            return retVal.create_paper_catalog_profile_enumerationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<create_paper_catalog_profile_enumerationResponse1> Mivolix.ExtensionServices.device_control.create_paper_catalog_profile_enumerationAsync(create_paper_catalog_profile_enumerationRequest1 request) {
            return base.Channel.create_paper_catalog_profile_enumerationAsync(request);
        }
        
        public System.Threading.Tasks.Task<create_paper_catalog_profile_enumerationResponse1> create_paper_catalog_profile_enumerationAsync(create_paper_catalog_profile_enumerationRequest create_paper_catalog_profile_enumerationRequest) {
            create_paper_catalog_profile_enumerationRequest1 inValue = new create_paper_catalog_profile_enumerationRequest1();
            inValue.create_paper_catalog_profile_enumerationRequest = create_paper_catalog_profile_enumerationRequest;
            return ((device_control)(this)).create_paper_catalog_profile_enumerationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_paper_catalog_profile_informationResponse1 Mivolix.ExtensionServices.device_control.get_paper_catalog_profile_information(get_paper_catalog_profile_informationRequest1 request) {
            return base.Channel.get_paper_catalog_profile_information(request);
        }
        
        public get_paper_catalog_profile_informationResponse get_paper_catalog_profile_information(get_paper_catalog_profile_informationRequest get_paper_catalog_profile_informationRequest) {
            get_paper_catalog_profile_informationRequest1 inValue = new get_paper_catalog_profile_informationRequest1();
            inValue.get_paper_catalog_profile_informationRequest = get_paper_catalog_profile_informationRequest;
            get_paper_catalog_profile_informationResponse1 retVal = ((device_control)(this)).get_paper_catalog_profile_information(inValue);
            return retVal.get_paper_catalog_profile_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<get_paper_catalog_profile_informationResponse1> Mivolix.ExtensionServices.device_control.get_paper_catalog_profile_informationAsync(get_paper_catalog_profile_informationRequest1 request) {
            return base.Channel.get_paper_catalog_profile_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<get_paper_catalog_profile_informationResponse1> get_paper_catalog_profile_informationAsync(get_paper_catalog_profile_informationRequest get_paper_catalog_profile_informationRequest) {
            get_paper_catalog_profile_informationRequest1 inValue = new get_paper_catalog_profile_informationRequest1();
            inValue.get_paper_catalog_profile_informationRequest = get_paper_catalog_profile_informationRequest;
            return ((device_control)(this)).get_paper_catalog_profile_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        destroy_paper_catalog_profile_enumerationResponse1 Mivolix.ExtensionServices.device_control.destroy_paper_catalog_profile_enumeration(destroy_paper_catalog_profile_enumerationRequest1 request) {
            return base.Channel.destroy_paper_catalog_profile_enumeration(request);
        }
        
        public destroy_paper_catalog_profile_enumerationResponse destroy_paper_catalog_profile_enumeration(destroy_paper_catalog_profile_enumerationRequest destroy_paper_catalog_profile_enumerationRequest) {
            destroy_paper_catalog_profile_enumerationRequest1 inValue = new destroy_paper_catalog_profile_enumerationRequest1();
            inValue.destroy_paper_catalog_profile_enumerationRequest = destroy_paper_catalog_profile_enumerationRequest;
            destroy_paper_catalog_profile_enumerationResponse1 retVal = ((device_control)(this)).destroy_paper_catalog_profile_enumeration(inValue);
            return retVal.destroy_paper_catalog_profile_enumerationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<destroy_paper_catalog_profile_enumerationResponse1> Mivolix.ExtensionServices.device_control.destroy_paper_catalog_profile_enumerationAsync(destroy_paper_catalog_profile_enumerationRequest1 request) {
            return base.Channel.destroy_paper_catalog_profile_enumerationAsync(request);
        }
        
        public System.Threading.Tasks.Task<destroy_paper_catalog_profile_enumerationResponse1> destroy_paper_catalog_profile_enumerationAsync(destroy_paper_catalog_profile_enumerationRequest destroy_paper_catalog_profile_enumerationRequest) {
            destroy_paper_catalog_profile_enumerationRequest1 inValue = new destroy_paper_catalog_profile_enumerationRequest1();
            inValue.destroy_paper_catalog_profile_enumerationRequest = destroy_paper_catalog_profile_enumerationRequest;
            return ((device_control)(this)).destroy_paper_catalog_profile_enumerationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        update_paper_profile_informationResponse1 Mivolix.ExtensionServices.device_control.update_paper_profile_information(update_paper_profile_informationRequest request) {
            return base.Channel.update_paper_profile_information(request);
        }
        
        public update_paper_profile_informationResponse update_paper_profile_information(PAPER_CATALOG_PROFILE_ENTRY[] update_paper_profile_informationRequest1) {
            update_paper_profile_informationRequest inValue = new update_paper_profile_informationRequest();
            inValue.update_paper_profile_informationRequest1 = update_paper_profile_informationRequest1;
            update_paper_profile_informationResponse1 retVal = ((device_control)(this)).update_paper_profile_information(inValue);
            return retVal.update_paper_profile_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<update_paper_profile_informationResponse1> Mivolix.ExtensionServices.device_control.update_paper_profile_informationAsync(update_paper_profile_informationRequest request) {
            return base.Channel.update_paper_profile_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<update_paper_profile_informationResponse1> update_paper_profile_informationAsync(PAPER_CATALOG_PROFILE_ENTRY[] update_paper_profile_informationRequest1) {
            update_paper_profile_informationRequest inValue = new update_paper_profile_informationRequest();
            inValue.update_paper_profile_informationRequest1 = update_paper_profile_informationRequest1;
            return ((device_control)(this)).update_paper_profile_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_security_setting_informationResponse1 Mivolix.ExtensionServices.device_control.get_security_setting_information(get_security_setting_informationRequest1 request) {
            return base.Channel.get_security_setting_information(request);
        }
        
        public get_security_setting_informationResponse get_security_setting_information(get_security_setting_informationRequest get_security_setting_informationRequest) {
            get_security_setting_informationRequest1 inValue = new get_security_setting_informationRequest1();
            inValue.get_security_setting_informationRequest = get_security_setting_informationRequest;
            get_security_setting_informationResponse1 retVal = ((device_control)(this)).get_security_setting_information(inValue);
            return retVal.get_security_setting_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<get_security_setting_informationResponse1> Mivolix.ExtensionServices.device_control.get_security_setting_informationAsync(get_security_setting_informationRequest1 request) {
            return base.Channel.get_security_setting_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<get_security_setting_informationResponse1> get_security_setting_informationAsync(get_security_setting_informationRequest get_security_setting_informationRequest) {
            get_security_setting_informationRequest1 inValue = new get_security_setting_informationRequest1();
            inValue.get_security_setting_informationRequest = get_security_setting_informationRequest;
            return ((device_control)(this)).get_security_setting_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        set_security_setting_informationResponse1 Mivolix.ExtensionServices.device_control.set_security_setting_information(set_security_setting_informationRequest1 request) {
            return base.Channel.set_security_setting_information(request);
        }
        
        public set_security_setting_informationResponse set_security_setting_information(set_security_setting_informationRequest set_security_setting_informationRequest) {
            set_security_setting_informationRequest1 inValue = new set_security_setting_informationRequest1();
            inValue.set_security_setting_informationRequest = set_security_setting_informationRequest;
            set_security_setting_informationResponse1 retVal = ((device_control)(this)).set_security_setting_information(inValue);
            return retVal.set_security_setting_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<set_security_setting_informationResponse1> Mivolix.ExtensionServices.device_control.set_security_setting_informationAsync(set_security_setting_informationRequest1 request) {
            return base.Channel.set_security_setting_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<set_security_setting_informationResponse1> set_security_setting_informationAsync(set_security_setting_informationRequest set_security_setting_informationRequest) {
            set_security_setting_informationRequest1 inValue = new set_security_setting_informationRequest1();
            inValue.set_security_setting_informationRequest = set_security_setting_informationRequest;
            return ((device_control)(this)).set_security_setting_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_device_logs_informationResponse1 Mivolix.ExtensionServices.device_control.get_device_logs_information(get_device_logs_informationRequest1 request) {
            return base.Channel.get_device_logs_information(request);
        }
        
        public get_device_logs_informationResponse get_device_logs_information(get_device_logs_informationRequest get_device_logs_informationRequest) {
            get_device_logs_informationRequest1 inValue = new get_device_logs_informationRequest1();
            inValue.get_device_logs_informationRequest = get_device_logs_informationRequest;
            get_device_logs_informationResponse1 retVal = ((device_control)(this)).get_device_logs_information(inValue);
            return retVal.get_device_logs_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<get_device_logs_informationResponse1> Mivolix.ExtensionServices.device_control.get_device_logs_informationAsync(get_device_logs_informationRequest1 request) {
            return base.Channel.get_device_logs_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<get_device_logs_informationResponse1> get_device_logs_informationAsync(get_device_logs_informationRequest get_device_logs_informationRequest) {
            get_device_logs_informationRequest1 inValue = new get_device_logs_informationRequest1();
            inValue.get_device_logs_informationRequest = get_device_logs_informationRequest;
            return ((device_control)(this)).get_device_logs_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_export_fileResponse1 Mivolix.ExtensionServices.device_control.get_export_file(get_export_fileRequest1 request) {
            return base.Channel.get_export_file(request);
        }
        
        public get_export_fileResponse get_export_file(get_export_fileRequest get_export_fileRequest) {
            get_export_fileRequest1 inValue = new get_export_fileRequest1();
            inValue.get_export_fileRequest = get_export_fileRequest;
            get_export_fileResponse1 retVal = ((device_control)(this)).get_export_file(inValue);
            return retVal.get_export_fileResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<get_export_fileResponse1> Mivolix.ExtensionServices.device_control.get_export_fileAsync(get_export_fileRequest1 request) {
            return base.Channel.get_export_fileAsync(request);
        }
        
        public System.Threading.Tasks.Task<get_export_fileResponse1> get_export_fileAsync(get_export_fileRequest get_export_fileRequest) {
            get_export_fileRequest1 inValue = new get_export_fileRequest1();
            inValue.get_export_fileRequest = get_export_fileRequest;
            return ((device_control)(this)).get_export_fileAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        send_export_fileResponse1 Mivolix.ExtensionServices.device_control.send_export_file(send_export_fileRequest1 request) {
            return base.Channel.send_export_file(request);
        }
        
        public send_export_fileResponse send_export_file(send_export_fileRequest send_export_fileRequest) {
            send_export_fileRequest1 inValue = new send_export_fileRequest1();
            inValue.send_export_fileRequest = send_export_fileRequest;
            send_export_fileResponse1 retVal = ((device_control)(this)).send_export_file(inValue);
            return retVal.send_export_fileResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<send_export_fileResponse1> Mivolix.ExtensionServices.device_control.send_export_fileAsync(send_export_fileRequest1 request) {
            return base.Channel.send_export_fileAsync(request);
        }
        
        public System.Threading.Tasks.Task<send_export_fileResponse1> send_export_fileAsync(send_export_fileRequest send_export_fileRequest) {
            send_export_fileRequest1 inValue = new send_export_fileRequest1();
            inValue.send_export_fileRequest = send_export_fileRequest;
            return ((device_control)(this)).send_export_fileAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        import_media_profile_informationResponse1 Mivolix.ExtensionServices.device_control.import_media_profile_information(import_media_profile_informationRequest request) {
            return base.Channel.import_media_profile_information(request);
        }
        
        public import_media_profile_informationResponse import_media_profile_information(MEDIA_PROFILE_ENTRY[] import_media_profile_informationRequest1) {
            import_media_profile_informationRequest inValue = new import_media_profile_informationRequest();
            inValue.import_media_profile_informationRequest1 = import_media_profile_informationRequest1;
            import_media_profile_informationResponse1 retVal = ((device_control)(this)).import_media_profile_information(inValue);
            return retVal.import_media_profile_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<import_media_profile_informationResponse1> Mivolix.ExtensionServices.device_control.import_media_profile_informationAsync(import_media_profile_informationRequest request) {
            return base.Channel.import_media_profile_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<import_media_profile_informationResponse1> import_media_profile_informationAsync(MEDIA_PROFILE_ENTRY[] import_media_profile_informationRequest1) {
            import_media_profile_informationRequest inValue = new import_media_profile_informationRequest();
            inValue.import_media_profile_informationRequest1 = import_media_profile_informationRequest1;
            return ((device_control)(this)).import_media_profile_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        export_media_profile_informationResponse1 Mivolix.ExtensionServices.device_control.export_media_profile_information(export_media_profile_informationRequest1 request) {
            return base.Channel.export_media_profile_information(request);
        }
        
        public export_media_profile_informationResponse export_media_profile_information(export_media_profile_informationRequest export_media_profile_informationRequest) {
            export_media_profile_informationRequest1 inValue = new export_media_profile_informationRequest1();
            inValue.export_media_profile_informationRequest = export_media_profile_informationRequest;
            export_media_profile_informationResponse1 retVal = ((device_control)(this)).export_media_profile_information(inValue);
            return retVal.export_media_profile_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<export_media_profile_informationResponse1> Mivolix.ExtensionServices.device_control.export_media_profile_informationAsync(export_media_profile_informationRequest1 request) {
            return base.Channel.export_media_profile_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<export_media_profile_informationResponse1> export_media_profile_informationAsync(export_media_profile_informationRequest export_media_profile_informationRequest) {
            export_media_profile_informationRequest1 inValue = new export_media_profile_informationRequest1();
            inValue.export_media_profile_informationRequest = export_media_profile_informationRequest;
            return ((device_control)(this)).export_media_profile_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        create_media_profile_enumerationResponse1 Mivolix.ExtensionServices.device_control.create_media_profile_enumeration(create_media_profile_enumerationRequest1 request) {
            return base.Channel.create_media_profile_enumeration(request);
        }
        
        public create_media_profile_enumerationResponse create_media_profile_enumeration(create_media_profile_enumerationRequest create_media_profile_enumerationRequest) {
            create_media_profile_enumerationRequest1 inValue = new create_media_profile_enumerationRequest1();
            inValue.create_media_profile_enumerationRequest = create_media_profile_enumerationRequest;
            create_media_profile_enumerationResponse1 retVal = ((device_control)(this)).create_media_profile_enumeration(inValue);
            return retVal.create_media_profile_enumerationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<create_media_profile_enumerationResponse1> Mivolix.ExtensionServices.device_control.create_media_profile_enumerationAsync(create_media_profile_enumerationRequest1 request) {
            return base.Channel.create_media_profile_enumerationAsync(request);
        }
        
        public System.Threading.Tasks.Task<create_media_profile_enumerationResponse1> create_media_profile_enumerationAsync(create_media_profile_enumerationRequest create_media_profile_enumerationRequest) {
            create_media_profile_enumerationRequest1 inValue = new create_media_profile_enumerationRequest1();
            inValue.create_media_profile_enumerationRequest = create_media_profile_enumerationRequest;
            return ((device_control)(this)).create_media_profile_enumerationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_media_profile_informationResponse1 Mivolix.ExtensionServices.device_control.get_media_profile_information(get_media_profile_informationRequest1 request) {
            return base.Channel.get_media_profile_information(request);
        }
        
        public get_media_profile_informationResponse get_media_profile_information(get_media_profile_informationRequest get_media_profile_informationRequest) {
            get_media_profile_informationRequest1 inValue = new get_media_profile_informationRequest1();
            inValue.get_media_profile_informationRequest = get_media_profile_informationRequest;
            get_media_profile_informationResponse1 retVal = ((device_control)(this)).get_media_profile_information(inValue);
            return retVal.get_media_profile_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<get_media_profile_informationResponse1> Mivolix.ExtensionServices.device_control.get_media_profile_informationAsync(get_media_profile_informationRequest1 request) {
            return base.Channel.get_media_profile_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<get_media_profile_informationResponse1> get_media_profile_informationAsync(get_media_profile_informationRequest get_media_profile_informationRequest) {
            get_media_profile_informationRequest1 inValue = new get_media_profile_informationRequest1();
            inValue.get_media_profile_informationRequest = get_media_profile_informationRequest;
            return ((device_control)(this)).get_media_profile_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        destroy_media_profile_enumerationResponse1 Mivolix.ExtensionServices.device_control.destroy_media_profile_enumeration(destroy_media_profile_enumerationRequest1 request) {
            return base.Channel.destroy_media_profile_enumeration(request);
        }
        
        public destroy_media_profile_enumerationResponse destroy_media_profile_enumeration(destroy_media_profile_enumerationRequest destroy_media_profile_enumerationRequest) {
            destroy_media_profile_enumerationRequest1 inValue = new destroy_media_profile_enumerationRequest1();
            inValue.destroy_media_profile_enumerationRequest = destroy_media_profile_enumerationRequest;
            destroy_media_profile_enumerationResponse1 retVal = ((device_control)(this)).destroy_media_profile_enumeration(inValue);
            return retVal.destroy_media_profile_enumerationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<destroy_media_profile_enumerationResponse1> Mivolix.ExtensionServices.device_control.destroy_media_profile_enumerationAsync(destroy_media_profile_enumerationRequest1 request) {
            return base.Channel.destroy_media_profile_enumerationAsync(request);
        }
        
        public System.Threading.Tasks.Task<destroy_media_profile_enumerationResponse1> destroy_media_profile_enumerationAsync(destroy_media_profile_enumerationRequest destroy_media_profile_enumerationRequest) {
            destroy_media_profile_enumerationRequest1 inValue = new destroy_media_profile_enumerationRequest1();
            inValue.destroy_media_profile_enumerationRequest = destroy_media_profile_enumerationRequest;
            return ((device_control)(this)).destroy_media_profile_enumerationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        add_media_profile_informationResponse1 Mivolix.ExtensionServices.device_control.add_media_profile_information(add_media_profile_informationRequest request) {
            return base.Channel.add_media_profile_information(request);
        }
        
        public add_media_profile_informationResponse add_media_profile_information(MEDIA_PROFILE_ENTRY[] add_media_profile_informationRequest1) {
            add_media_profile_informationRequest inValue = new add_media_profile_informationRequest();
            inValue.add_media_profile_informationRequest1 = add_media_profile_informationRequest1;
            add_media_profile_informationResponse1 retVal = ((device_control)(this)).add_media_profile_information(inValue);
            return retVal.add_media_profile_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<add_media_profile_informationResponse1> Mivolix.ExtensionServices.device_control.add_media_profile_informationAsync(add_media_profile_informationRequest request) {
            return base.Channel.add_media_profile_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<add_media_profile_informationResponse1> add_media_profile_informationAsync(MEDIA_PROFILE_ENTRY[] add_media_profile_informationRequest1) {
            add_media_profile_informationRequest inValue = new add_media_profile_informationRequest();
            inValue.add_media_profile_informationRequest1 = add_media_profile_informationRequest1;
            return ((device_control)(this)).add_media_profile_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        update_media_profile_informationResponse1 Mivolix.ExtensionServices.device_control.update_media_profile_information(update_media_profile_informationRequest request) {
            return base.Channel.update_media_profile_information(request);
        }
        
        public update_media_profile_informationResponse update_media_profile_information(MEDIA_PROFILE_ENTRY[] update_media_profile_informationRequest1) {
            update_media_profile_informationRequest inValue = new update_media_profile_informationRequest();
            inValue.update_media_profile_informationRequest1 = update_media_profile_informationRequest1;
            update_media_profile_informationResponse1 retVal = ((device_control)(this)).update_media_profile_information(inValue);
            return retVal.update_media_profile_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<update_media_profile_informationResponse1> Mivolix.ExtensionServices.device_control.update_media_profile_informationAsync(update_media_profile_informationRequest request) {
            return base.Channel.update_media_profile_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<update_media_profile_informationResponse1> update_media_profile_informationAsync(MEDIA_PROFILE_ENTRY[] update_media_profile_informationRequest1) {
            update_media_profile_informationRequest inValue = new update_media_profile_informationRequest();
            inValue.update_media_profile_informationRequest1 = update_media_profile_informationRequest1;
            return ((device_control)(this)).update_media_profile_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        delete_media_profile_informationResponse1 Mivolix.ExtensionServices.device_control.delete_media_profile_information(delete_media_profile_informationRequest request) {
            return base.Channel.delete_media_profile_information(request);
        }
        
        public delete_media_profile_informationResponse delete_media_profile_information(string[] delete_media_profile_informationRequest1) {
            delete_media_profile_informationRequest inValue = new delete_media_profile_informationRequest();
            inValue.delete_media_profile_informationRequest1 = delete_media_profile_informationRequest1;
            delete_media_profile_informationResponse1 retVal = ((device_control)(this)).delete_media_profile_information(inValue);
            return retVal.delete_media_profile_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<delete_media_profile_informationResponse1> Mivolix.ExtensionServices.device_control.delete_media_profile_informationAsync(delete_media_profile_informationRequest request) {
            return base.Channel.delete_media_profile_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<delete_media_profile_informationResponse1> delete_media_profile_informationAsync(string[] delete_media_profile_informationRequest1) {
            delete_media_profile_informationRequest inValue = new delete_media_profile_informationRequest();
            inValue.delete_media_profile_informationRequest1 = delete_media_profile_informationRequest1;
            return ((device_control)(this)).delete_media_profile_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        search_media_profile_by_nameResponse1 Mivolix.ExtensionServices.device_control.search_media_profile_by_name(search_media_profile_by_nameRequest1 request) {
            return base.Channel.search_media_profile_by_name(request);
        }
        
        public search_media_profile_by_nameResponse search_media_profile_by_name(search_media_profile_by_nameRequest search_media_profile_by_nameRequest) {
            search_media_profile_by_nameRequest1 inValue = new search_media_profile_by_nameRequest1();
            inValue.search_media_profile_by_nameRequest = search_media_profile_by_nameRequest;
            search_media_profile_by_nameResponse1 retVal = ((device_control)(this)).search_media_profile_by_name(inValue);
            return retVal.search_media_profile_by_nameResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<search_media_profile_by_nameResponse1> Mivolix.ExtensionServices.device_control.search_media_profile_by_nameAsync(search_media_profile_by_nameRequest1 request) {
            return base.Channel.search_media_profile_by_nameAsync(request);
        }
        
        public System.Threading.Tasks.Task<search_media_profile_by_nameResponse1> search_media_profile_by_nameAsync(search_media_profile_by_nameRequest search_media_profile_by_nameRequest) {
            search_media_profile_by_nameRequest1 inValue = new search_media_profile_by_nameRequest1();
            inValue.search_media_profile_by_nameRequest = search_media_profile_by_nameRequest;
            return ((device_control)(this)).search_media_profile_by_nameAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        import_size_profile_informationResponse1 Mivolix.ExtensionServices.device_control.import_size_profile_information(import_size_profile_informationRequest request) {
            return base.Channel.import_size_profile_information(request);
        }
        
        public import_size_profile_informationResponse import_size_profile_information(SIZE_PROFILE_ENTRY[] import_size_profile_informationRequest1) {
            import_size_profile_informationRequest inValue = new import_size_profile_informationRequest();
            inValue.import_size_profile_informationRequest1 = import_size_profile_informationRequest1;
            import_size_profile_informationResponse1 retVal = ((device_control)(this)).import_size_profile_information(inValue);
            return retVal.import_size_profile_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<import_size_profile_informationResponse1> Mivolix.ExtensionServices.device_control.import_size_profile_informationAsync(import_size_profile_informationRequest request) {
            return base.Channel.import_size_profile_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<import_size_profile_informationResponse1> import_size_profile_informationAsync(SIZE_PROFILE_ENTRY[] import_size_profile_informationRequest1) {
            import_size_profile_informationRequest inValue = new import_size_profile_informationRequest();
            inValue.import_size_profile_informationRequest1 = import_size_profile_informationRequest1;
            return ((device_control)(this)).import_size_profile_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        export_size_profile_informationResponse1 Mivolix.ExtensionServices.device_control.export_size_profile_information(export_size_profile_informationRequest1 request) {
            return base.Channel.export_size_profile_information(request);
        }
        
        public export_size_profile_informationResponse export_size_profile_information(export_size_profile_informationRequest export_size_profile_informationRequest) {
            export_size_profile_informationRequest1 inValue = new export_size_profile_informationRequest1();
            inValue.export_size_profile_informationRequest = export_size_profile_informationRequest;
            export_size_profile_informationResponse1 retVal = ((device_control)(this)).export_size_profile_information(inValue);
            return retVal.export_size_profile_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<export_size_profile_informationResponse1> Mivolix.ExtensionServices.device_control.export_size_profile_informationAsync(export_size_profile_informationRequest1 request) {
            return base.Channel.export_size_profile_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<export_size_profile_informationResponse1> export_size_profile_informationAsync(export_size_profile_informationRequest export_size_profile_informationRequest) {
            export_size_profile_informationRequest1 inValue = new export_size_profile_informationRequest1();
            inValue.export_size_profile_informationRequest = export_size_profile_informationRequest;
            return ((device_control)(this)).export_size_profile_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        create_size_profile_enumerationResponse1 Mivolix.ExtensionServices.device_control.create_size_profile_enumeration(create_size_profile_enumerationRequest1 request) {
            return base.Channel.create_size_profile_enumeration(request);
        }
        
        public create_size_profile_enumerationResponse create_size_profile_enumeration(create_size_profile_enumerationRequest create_size_profile_enumerationRequest) {
            create_size_profile_enumerationRequest1 inValue = new create_size_profile_enumerationRequest1();
            inValue.create_size_profile_enumerationRequest = create_size_profile_enumerationRequest;
            create_size_profile_enumerationResponse1 retVal = ((device_control)(this)).create_size_profile_enumeration(inValue);
            return retVal.create_size_profile_enumerationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<create_size_profile_enumerationResponse1> Mivolix.ExtensionServices.device_control.create_size_profile_enumerationAsync(create_size_profile_enumerationRequest1 request) {
            return base.Channel.create_size_profile_enumerationAsync(request);
        }
        
        public System.Threading.Tasks.Task<create_size_profile_enumerationResponse1> create_size_profile_enumerationAsync(create_size_profile_enumerationRequest create_size_profile_enumerationRequest) {
            create_size_profile_enumerationRequest1 inValue = new create_size_profile_enumerationRequest1();
            inValue.create_size_profile_enumerationRequest = create_size_profile_enumerationRequest;
            return ((device_control)(this)).create_size_profile_enumerationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_size_profile_informationResponse1 Mivolix.ExtensionServices.device_control.get_size_profile_information(get_size_profile_informationRequest1 request) {
            return base.Channel.get_size_profile_information(request);
        }
        
        public get_size_profile_informationResponse get_size_profile_information(get_size_profile_informationRequest get_size_profile_informationRequest) {
            get_size_profile_informationRequest1 inValue = new get_size_profile_informationRequest1();
            inValue.get_size_profile_informationRequest = get_size_profile_informationRequest;
            get_size_profile_informationResponse1 retVal = ((device_control)(this)).get_size_profile_information(inValue);
            return retVal.get_size_profile_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<get_size_profile_informationResponse1> Mivolix.ExtensionServices.device_control.get_size_profile_informationAsync(get_size_profile_informationRequest1 request) {
            return base.Channel.get_size_profile_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<get_size_profile_informationResponse1> get_size_profile_informationAsync(get_size_profile_informationRequest get_size_profile_informationRequest) {
            get_size_profile_informationRequest1 inValue = new get_size_profile_informationRequest1();
            inValue.get_size_profile_informationRequest = get_size_profile_informationRequest;
            return ((device_control)(this)).get_size_profile_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        destroy_size_profile_enumerationResponse1 Mivolix.ExtensionServices.device_control.destroy_size_profile_enumeration(destroy_size_profile_enumerationRequest1 request) {
            return base.Channel.destroy_size_profile_enumeration(request);
        }
        
        public destroy_size_profile_enumerationResponse destroy_size_profile_enumeration(destroy_size_profile_enumerationRequest destroy_size_profile_enumerationRequest) {
            destroy_size_profile_enumerationRequest1 inValue = new destroy_size_profile_enumerationRequest1();
            inValue.destroy_size_profile_enumerationRequest = destroy_size_profile_enumerationRequest;
            destroy_size_profile_enumerationResponse1 retVal = ((device_control)(this)).destroy_size_profile_enumeration(inValue);
            return retVal.destroy_size_profile_enumerationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<destroy_size_profile_enumerationResponse1> Mivolix.ExtensionServices.device_control.destroy_size_profile_enumerationAsync(destroy_size_profile_enumerationRequest1 request) {
            return base.Channel.destroy_size_profile_enumerationAsync(request);
        }
        
        public System.Threading.Tasks.Task<destroy_size_profile_enumerationResponse1> destroy_size_profile_enumerationAsync(destroy_size_profile_enumerationRequest destroy_size_profile_enumerationRequest) {
            destroy_size_profile_enumerationRequest1 inValue = new destroy_size_profile_enumerationRequest1();
            inValue.destroy_size_profile_enumerationRequest = destroy_size_profile_enumerationRequest;
            return ((device_control)(this)).destroy_size_profile_enumerationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        add_size_profile_informationResponse1 Mivolix.ExtensionServices.device_control.add_size_profile_information(add_size_profile_informationRequest request) {
            return base.Channel.add_size_profile_information(request);
        }
        
        public add_size_profile_informationResponse add_size_profile_information(SIZE_PROFILE_ENTRY[] add_size_profile_informationRequest1) {
            add_size_profile_informationRequest inValue = new add_size_profile_informationRequest();
            inValue.add_size_profile_informationRequest1 = add_size_profile_informationRequest1;
            add_size_profile_informationResponse1 retVal = ((device_control)(this)).add_size_profile_information(inValue);
            return retVal.add_size_profile_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<add_size_profile_informationResponse1> Mivolix.ExtensionServices.device_control.add_size_profile_informationAsync(add_size_profile_informationRequest request) {
            return base.Channel.add_size_profile_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<add_size_profile_informationResponse1> add_size_profile_informationAsync(SIZE_PROFILE_ENTRY[] add_size_profile_informationRequest1) {
            add_size_profile_informationRequest inValue = new add_size_profile_informationRequest();
            inValue.add_size_profile_informationRequest1 = add_size_profile_informationRequest1;
            return ((device_control)(this)).add_size_profile_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        update_size_profile_informationResponse1 Mivolix.ExtensionServices.device_control.update_size_profile_information(update_size_profile_informationRequest request) {
            return base.Channel.update_size_profile_information(request);
        }
        
        public update_size_profile_informationResponse update_size_profile_information(SIZE_PROFILE_ENTRY[] update_size_profile_informationRequest1) {
            update_size_profile_informationRequest inValue = new update_size_profile_informationRequest();
            inValue.update_size_profile_informationRequest1 = update_size_profile_informationRequest1;
            update_size_profile_informationResponse1 retVal = ((device_control)(this)).update_size_profile_information(inValue);
            return retVal.update_size_profile_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<update_size_profile_informationResponse1> Mivolix.ExtensionServices.device_control.update_size_profile_informationAsync(update_size_profile_informationRequest request) {
            return base.Channel.update_size_profile_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<update_size_profile_informationResponse1> update_size_profile_informationAsync(SIZE_PROFILE_ENTRY[] update_size_profile_informationRequest1) {
            update_size_profile_informationRequest inValue = new update_size_profile_informationRequest();
            inValue.update_size_profile_informationRequest1 = update_size_profile_informationRequest1;
            return ((device_control)(this)).update_size_profile_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        delete_size_profile_informationResponse1 Mivolix.ExtensionServices.device_control.delete_size_profile_information(delete_size_profile_informationRequest request) {
            return base.Channel.delete_size_profile_information(request);
        }
        
        public delete_size_profile_informationResponse delete_size_profile_information(string[] delete_size_profile_informationRequest1) {
            delete_size_profile_informationRequest inValue = new delete_size_profile_informationRequest();
            inValue.delete_size_profile_informationRequest1 = delete_size_profile_informationRequest1;
            delete_size_profile_informationResponse1 retVal = ((device_control)(this)).delete_size_profile_information(inValue);
            return retVal.delete_size_profile_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<delete_size_profile_informationResponse1> Mivolix.ExtensionServices.device_control.delete_size_profile_informationAsync(delete_size_profile_informationRequest request) {
            return base.Channel.delete_size_profile_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<delete_size_profile_informationResponse1> delete_size_profile_informationAsync(string[] delete_size_profile_informationRequest1) {
            delete_size_profile_informationRequest inValue = new delete_size_profile_informationRequest();
            inValue.delete_size_profile_informationRequest1 = delete_size_profile_informationRequest1;
            return ((device_control)(this)).delete_size_profile_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        search_size_profile_by_nameResponse1 Mivolix.ExtensionServices.device_control.search_size_profile_by_name(search_size_profile_by_nameRequest1 request) {
            return base.Channel.search_size_profile_by_name(request);
        }
        
        public search_size_profile_by_nameResponse search_size_profile_by_name(search_size_profile_by_nameRequest search_size_profile_by_nameRequest) {
            search_size_profile_by_nameRequest1 inValue = new search_size_profile_by_nameRequest1();
            inValue.search_size_profile_by_nameRequest = search_size_profile_by_nameRequest;
            search_size_profile_by_nameResponse1 retVal = ((device_control)(this)).search_size_profile_by_name(inValue);
            return retVal.search_size_profile_by_nameResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<search_size_profile_by_nameResponse1> Mivolix.ExtensionServices.device_control.search_size_profile_by_nameAsync(search_size_profile_by_nameRequest1 request) {
            return base.Channel.search_size_profile_by_nameAsync(request);
        }
        
        public System.Threading.Tasks.Task<search_size_profile_by_nameResponse1> search_size_profile_by_nameAsync(search_size_profile_by_nameRequest search_size_profile_by_nameRequest) {
            search_size_profile_by_nameRequest1 inValue = new search_size_profile_by_nameRequest1();
            inValue.search_size_profile_by_nameRequest = search_size_profile_by_nameRequest;
            return ((device_control)(this)).search_size_profile_by_nameAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_media_catalog_capabilityResponse1 Mivolix.ExtensionServices.device_control.get_media_catalog_capability(get_media_catalog_capabilityRequest1 request) {
            return base.Channel.get_media_catalog_capability(request);
        }
        
        public get_media_catalog_capabilityResponse get_media_catalog_capability(get_media_catalog_capabilityRequest get_media_catalog_capabilityRequest) {
            get_media_catalog_capabilityRequest1 inValue = new get_media_catalog_capabilityRequest1();
            inValue.get_media_catalog_capabilityRequest = get_media_catalog_capabilityRequest;
            get_media_catalog_capabilityResponse1 retVal = ((device_control)(this)).get_media_catalog_capability(inValue);
            return retVal.get_media_catalog_capabilityResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<get_media_catalog_capabilityResponse1> Mivolix.ExtensionServices.device_control.get_media_catalog_capabilityAsync(get_media_catalog_capabilityRequest1 request) {
            return base.Channel.get_media_catalog_capabilityAsync(request);
        }
        
        public System.Threading.Tasks.Task<get_media_catalog_capabilityResponse1> get_media_catalog_capabilityAsync(get_media_catalog_capabilityRequest get_media_catalog_capabilityRequest) {
            get_media_catalog_capabilityRequest1 inValue = new get_media_catalog_capabilityRequest1();
            inValue.get_media_catalog_capabilityRequest = get_media_catalog_capabilityRequest;
            return ((device_control)(this)).get_media_catalog_capabilityAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        set_direct_wifi_settingResponse1 Mivolix.ExtensionServices.device_control.set_direct_wifi_setting(set_direct_wifi_settingRequest1 request) {
            return base.Channel.set_direct_wifi_setting(request);
        }
        
        public set_direct_wifi_settingResponse set_direct_wifi_setting(set_direct_wifi_settingRequest set_direct_wifi_settingRequest) {
            set_direct_wifi_settingRequest1 inValue = new set_direct_wifi_settingRequest1();
            inValue.set_direct_wifi_settingRequest = set_direct_wifi_settingRequest;
            set_direct_wifi_settingResponse1 retVal = ((device_control)(this)).set_direct_wifi_setting(inValue);
            return retVal.set_direct_wifi_settingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<set_direct_wifi_settingResponse1> Mivolix.ExtensionServices.device_control.set_direct_wifi_settingAsync(set_direct_wifi_settingRequest1 request) {
            return base.Channel.set_direct_wifi_settingAsync(request);
        }
        
        public System.Threading.Tasks.Task<set_direct_wifi_settingResponse1> set_direct_wifi_settingAsync(set_direct_wifi_settingRequest set_direct_wifi_settingRequest) {
            set_direct_wifi_settingRequest1 inValue = new set_direct_wifi_settingRequest1();
            inValue.set_direct_wifi_settingRequest = set_direct_wifi_settingRequest;
            return ((device_control)(this)).set_direct_wifi_settingAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_direct_wifi_action_informationResponse1 Mivolix.ExtensionServices.device_control.get_direct_wifi_action_information(get_direct_wifi_action_informationRequest1 request) {
            return base.Channel.get_direct_wifi_action_information(request);
        }
        
        public get_direct_wifi_action_informationResponse get_direct_wifi_action_information(get_direct_wifi_action_informationRequest get_direct_wifi_action_informationRequest) {
            get_direct_wifi_action_informationRequest1 inValue = new get_direct_wifi_action_informationRequest1();
            inValue.get_direct_wifi_action_informationRequest = get_direct_wifi_action_informationRequest;
            get_direct_wifi_action_informationResponse1 retVal = ((device_control)(this)).get_direct_wifi_action_information(inValue);
            return retVal.get_direct_wifi_action_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<get_direct_wifi_action_informationResponse1> Mivolix.ExtensionServices.device_control.get_direct_wifi_action_informationAsync(get_direct_wifi_action_informationRequest1 request) {
            return base.Channel.get_direct_wifi_action_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<get_direct_wifi_action_informationResponse1> get_direct_wifi_action_informationAsync(get_direct_wifi_action_informationRequest get_direct_wifi_action_informationRequest) {
            get_direct_wifi_action_informationRequest1 inValue = new get_direct_wifi_action_informationRequest1();
            inValue.get_direct_wifi_action_informationRequest = get_direct_wifi_action_informationRequest;
            return ((device_control)(this)).get_direct_wifi_action_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        cancel_direct_wifi_settingResponse1 Mivolix.ExtensionServices.device_control.cancel_direct_wifi_setting(cancel_direct_wifi_settingRequest1 request) {
            return base.Channel.cancel_direct_wifi_setting(request);
        }
        
        public cancel_direct_wifi_settingResponse cancel_direct_wifi_setting(cancel_direct_wifi_settingRequest cancel_direct_wifi_settingRequest) {
            cancel_direct_wifi_settingRequest1 inValue = new cancel_direct_wifi_settingRequest1();
            inValue.cancel_direct_wifi_settingRequest = cancel_direct_wifi_settingRequest;
            cancel_direct_wifi_settingResponse1 retVal = ((device_control)(this)).cancel_direct_wifi_setting(inValue);
            return retVal.cancel_direct_wifi_settingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<cancel_direct_wifi_settingResponse1> Mivolix.ExtensionServices.device_control.cancel_direct_wifi_settingAsync(cancel_direct_wifi_settingRequest1 request) {
            return base.Channel.cancel_direct_wifi_settingAsync(request);
        }
        
        public System.Threading.Tasks.Task<cancel_direct_wifi_settingResponse1> cancel_direct_wifi_settingAsync(cancel_direct_wifi_settingRequest cancel_direct_wifi_settingRequest) {
            cancel_direct_wifi_settingRequest1 inValue = new cancel_direct_wifi_settingRequest1();
            inValue.cancel_direct_wifi_settingRequest = cancel_direct_wifi_settingRequest;
            return ((device_control)(this)).cancel_direct_wifi_settingAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        set_cloud_interface_informationResponse1 Mivolix.ExtensionServices.device_control.set_cloud_interface_information(set_cloud_interface_informationRequest1 request) {
            return base.Channel.set_cloud_interface_information(request);
        }
        
        public set_cloud_interface_informationResponse set_cloud_interface_information(set_cloud_interface_informationRequest set_cloud_interface_informationRequest) {
            set_cloud_interface_informationRequest1 inValue = new set_cloud_interface_informationRequest1();
            inValue.set_cloud_interface_informationRequest = set_cloud_interface_informationRequest;
            set_cloud_interface_informationResponse1 retVal = ((device_control)(this)).set_cloud_interface_information(inValue);
            return retVal.set_cloud_interface_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<set_cloud_interface_informationResponse1> Mivolix.ExtensionServices.device_control.set_cloud_interface_informationAsync(set_cloud_interface_informationRequest1 request) {
            return base.Channel.set_cloud_interface_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<set_cloud_interface_informationResponse1> set_cloud_interface_informationAsync(set_cloud_interface_informationRequest set_cloud_interface_informationRequest) {
            set_cloud_interface_informationRequest1 inValue = new set_cloud_interface_informationRequest1();
            inValue.set_cloud_interface_informationRequest = set_cloud_interface_informationRequest;
            return ((device_control)(this)).set_cloud_interface_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_cloud_interface_informationResponse1 Mivolix.ExtensionServices.device_control.get_cloud_interface_information(get_cloud_interface_informationRequest1 request) {
            return base.Channel.get_cloud_interface_information(request);
        }
        
        public get_cloud_interface_informationResponse get_cloud_interface_information(get_cloud_interface_informationRequest get_cloud_interface_informationRequest) {
            get_cloud_interface_informationRequest1 inValue = new get_cloud_interface_informationRequest1();
            inValue.get_cloud_interface_informationRequest = get_cloud_interface_informationRequest;
            get_cloud_interface_informationResponse1 retVal = ((device_control)(this)).get_cloud_interface_information(inValue);
            return retVal.get_cloud_interface_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<get_cloud_interface_informationResponse1> Mivolix.ExtensionServices.device_control.get_cloud_interface_informationAsync(get_cloud_interface_informationRequest1 request) {
            return base.Channel.get_cloud_interface_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<get_cloud_interface_informationResponse1> get_cloud_interface_informationAsync(get_cloud_interface_informationRequest get_cloud_interface_informationRequest) {
            get_cloud_interface_informationRequest1 inValue = new get_cloud_interface_informationRequest1();
            inValue.get_cloud_interface_informationRequest = get_cloud_interface_informationRequest;
            return ((device_control)(this)).get_cloud_interface_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        create_wifi_access_point_enumeration_easy_setupResponse1 Mivolix.ExtensionServices.device_control.create_wifi_access_point_enumeration_easy_setup(create_wifi_access_point_enumeration_easy_setupRequest1 request) {
            return base.Channel.create_wifi_access_point_enumeration_easy_setup(request);
        }
        
        public create_wifi_access_point_enumeration_easy_setupResponse create_wifi_access_point_enumeration_easy_setup(create_wifi_access_point_enumeration_easy_setupRequest create_wifi_access_point_enumeration_easy_setupRequest) {
            create_wifi_access_point_enumeration_easy_setupRequest1 inValue = new create_wifi_access_point_enumeration_easy_setupRequest1();
            inValue.create_wifi_access_point_enumeration_easy_setupRequest = create_wifi_access_point_enumeration_easy_setupRequest;
            create_wifi_access_point_enumeration_easy_setupResponse1 retVal = ((device_control)(this)).create_wifi_access_point_enumeration_easy_setup(inValue);
            return retVal.create_wifi_access_point_enumeration_easy_setupResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<create_wifi_access_point_enumeration_easy_setupResponse1> Mivolix.ExtensionServices.device_control.create_wifi_access_point_enumeration_easy_setupAsync(create_wifi_access_point_enumeration_easy_setupRequest1 request) {
            return base.Channel.create_wifi_access_point_enumeration_easy_setupAsync(request);
        }
        
        public System.Threading.Tasks.Task<create_wifi_access_point_enumeration_easy_setupResponse1> create_wifi_access_point_enumeration_easy_setupAsync(create_wifi_access_point_enumeration_easy_setupRequest create_wifi_access_point_enumeration_easy_setupRequest) {
            create_wifi_access_point_enumeration_easy_setupRequest1 inValue = new create_wifi_access_point_enumeration_easy_setupRequest1();
            inValue.create_wifi_access_point_enumeration_easy_setupRequest = create_wifi_access_point_enumeration_easy_setupRequest;
            return ((device_control)(this)).create_wifi_access_point_enumeration_easy_setupAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_wifi_access_point_information_easy_setupResponse1 Mivolix.ExtensionServices.device_control.get_wifi_access_point_information_easy_setup(get_wifi_access_point_information_easy_setupRequest1 request) {
            return base.Channel.get_wifi_access_point_information_easy_setup(request);
        }
        
        public get_wifi_access_point_information_easy_setupResponse get_wifi_access_point_information_easy_setup(get_wifi_access_point_information_easy_setupRequest get_wifi_access_point_information_easy_setupRequest) {
            get_wifi_access_point_information_easy_setupRequest1 inValue = new get_wifi_access_point_information_easy_setupRequest1();
            inValue.get_wifi_access_point_information_easy_setupRequest = get_wifi_access_point_information_easy_setupRequest;
            get_wifi_access_point_information_easy_setupResponse1 retVal = ((device_control)(this)).get_wifi_access_point_information_easy_setup(inValue);
            return retVal.get_wifi_access_point_information_easy_setupResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<get_wifi_access_point_information_easy_setupResponse1> Mivolix.ExtensionServices.device_control.get_wifi_access_point_information_easy_setupAsync(get_wifi_access_point_information_easy_setupRequest1 request) {
            return base.Channel.get_wifi_access_point_information_easy_setupAsync(request);
        }
        
        public System.Threading.Tasks.Task<get_wifi_access_point_information_easy_setupResponse1> get_wifi_access_point_information_easy_setupAsync(get_wifi_access_point_information_easy_setupRequest get_wifi_access_point_information_easy_setupRequest) {
            get_wifi_access_point_information_easy_setupRequest1 inValue = new get_wifi_access_point_information_easy_setupRequest1();
            inValue.get_wifi_access_point_information_easy_setupRequest = get_wifi_access_point_information_easy_setupRequest;
            return ((device_control)(this)).get_wifi_access_point_information_easy_setupAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        destroy_wifi_access_point_enumeration_easy_setupResponse1 Mivolix.ExtensionServices.device_control.destroy_wifi_access_point_enumeration_easy_setup(destroy_wifi_access_point_enumeration_easy_setupRequest1 request) {
            return base.Channel.destroy_wifi_access_point_enumeration_easy_setup(request);
        }
        
        public destroy_wifi_access_point_enumeration_easy_setupResponse destroy_wifi_access_point_enumeration_easy_setup(destroy_wifi_access_point_enumeration_easy_setupRequest destroy_wifi_access_point_enumeration_easy_setupRequest) {
            destroy_wifi_access_point_enumeration_easy_setupRequest1 inValue = new destroy_wifi_access_point_enumeration_easy_setupRequest1();
            inValue.destroy_wifi_access_point_enumeration_easy_setupRequest = destroy_wifi_access_point_enumeration_easy_setupRequest;
            destroy_wifi_access_point_enumeration_easy_setupResponse1 retVal = ((device_control)(this)).destroy_wifi_access_point_enumeration_easy_setup(inValue);
            return retVal.destroy_wifi_access_point_enumeration_easy_setupResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<destroy_wifi_access_point_enumeration_easy_setupResponse1> Mivolix.ExtensionServices.device_control.destroy_wifi_access_point_enumeration_easy_setupAsync(destroy_wifi_access_point_enumeration_easy_setupRequest1 request) {
            return base.Channel.destroy_wifi_access_point_enumeration_easy_setupAsync(request);
        }
        
        public System.Threading.Tasks.Task<destroy_wifi_access_point_enumeration_easy_setupResponse1> destroy_wifi_access_point_enumeration_easy_setupAsync(destroy_wifi_access_point_enumeration_easy_setupRequest destroy_wifi_access_point_enumeration_easy_setupRequest) {
            destroy_wifi_access_point_enumeration_easy_setupRequest1 inValue = new destroy_wifi_access_point_enumeration_easy_setupRequest1();
            inValue.destroy_wifi_access_point_enumeration_easy_setupRequest = destroy_wifi_access_point_enumeration_easy_setupRequest;
            return ((device_control)(this)).destroy_wifi_access_point_enumeration_easy_setupAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        connect_wifi_access_point_easy_setupResponse1 Mivolix.ExtensionServices.device_control.connect_wifi_access_point_easy_setup(connect_wifi_access_point_easy_setupRequest1 request) {
            return base.Channel.connect_wifi_access_point_easy_setup(request);
        }
        
        public connect_wifi_access_point_easy_setupResponse connect_wifi_access_point_easy_setup(connect_wifi_access_point_easy_setupRequest connect_wifi_access_point_easy_setupRequest) {
            connect_wifi_access_point_easy_setupRequest1 inValue = new connect_wifi_access_point_easy_setupRequest1();
            inValue.connect_wifi_access_point_easy_setupRequest = connect_wifi_access_point_easy_setupRequest;
            connect_wifi_access_point_easy_setupResponse1 retVal = ((device_control)(this)).connect_wifi_access_point_easy_setup(inValue);
            return retVal.connect_wifi_access_point_easy_setupResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<connect_wifi_access_point_easy_setupResponse1> Mivolix.ExtensionServices.device_control.connect_wifi_access_point_easy_setupAsync(connect_wifi_access_point_easy_setupRequest1 request) {
            return base.Channel.connect_wifi_access_point_easy_setupAsync(request);
        }
        
        public System.Threading.Tasks.Task<connect_wifi_access_point_easy_setupResponse1> connect_wifi_access_point_easy_setupAsync(connect_wifi_access_point_easy_setupRequest connect_wifi_access_point_easy_setupRequest) {
            connect_wifi_access_point_easy_setupRequest1 inValue = new connect_wifi_access_point_easy_setupRequest1();
            inValue.connect_wifi_access_point_easy_setupRequest = connect_wifi_access_point_easy_setupRequest;
            return ((device_control)(this)).connect_wifi_access_point_easy_setupAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        check_wifi_access_point_link_status_easy_setupResponse1 Mivolix.ExtensionServices.device_control.check_wifi_access_point_link_status_easy_setup(check_wifi_access_point_link_status_easy_setupRequest1 request) {
            return base.Channel.check_wifi_access_point_link_status_easy_setup(request);
        }
        
        public check_wifi_access_point_link_status_easy_setupResponse check_wifi_access_point_link_status_easy_setup(check_wifi_access_point_link_status_easy_setupRequest check_wifi_access_point_link_status_easy_setupRequest) {
            check_wifi_access_point_link_status_easy_setupRequest1 inValue = new check_wifi_access_point_link_status_easy_setupRequest1();
            inValue.check_wifi_access_point_link_status_easy_setupRequest = check_wifi_access_point_link_status_easy_setupRequest;
            check_wifi_access_point_link_status_easy_setupResponse1 retVal = ((device_control)(this)).check_wifi_access_point_link_status_easy_setup(inValue);
            return retVal.check_wifi_access_point_link_status_easy_setupResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<check_wifi_access_point_link_status_easy_setupResponse1> Mivolix.ExtensionServices.device_control.check_wifi_access_point_link_status_easy_setupAsync(check_wifi_access_point_link_status_easy_setupRequest1 request) {
            return base.Channel.check_wifi_access_point_link_status_easy_setupAsync(request);
        }
        
        public System.Threading.Tasks.Task<check_wifi_access_point_link_status_easy_setupResponse1> check_wifi_access_point_link_status_easy_setupAsync(check_wifi_access_point_link_status_easy_setupRequest check_wifi_access_point_link_status_easy_setupRequest) {
            check_wifi_access_point_link_status_easy_setupRequest1 inValue = new check_wifi_access_point_link_status_easy_setupRequest1();
            inValue.check_wifi_access_point_link_status_easy_setupRequest = check_wifi_access_point_link_status_easy_setupRequest;
            return ((device_control)(this)).check_wifi_access_point_link_status_easy_setupAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        add_cloud_access_account_informationResponse1 Mivolix.ExtensionServices.device_control.add_cloud_access_account_information(add_cloud_access_account_informationRequest request) {
            return base.Channel.add_cloud_access_account_information(request);
        }
        
        public add_cloud_access_account_informationResponse add_cloud_access_account_information(CLOUD_ACCESS_ACCOUNT_ENTRY[] add_cloud_access_account_informationRequest1) {
            add_cloud_access_account_informationRequest inValue = new add_cloud_access_account_informationRequest();
            inValue.add_cloud_access_account_informationRequest1 = add_cloud_access_account_informationRequest1;
            add_cloud_access_account_informationResponse1 retVal = ((device_control)(this)).add_cloud_access_account_information(inValue);
            return retVal.add_cloud_access_account_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<add_cloud_access_account_informationResponse1> Mivolix.ExtensionServices.device_control.add_cloud_access_account_informationAsync(add_cloud_access_account_informationRequest request) {
            return base.Channel.add_cloud_access_account_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<add_cloud_access_account_informationResponse1> add_cloud_access_account_informationAsync(CLOUD_ACCESS_ACCOUNT_ENTRY[] add_cloud_access_account_informationRequest1) {
            add_cloud_access_account_informationRequest inValue = new add_cloud_access_account_informationRequest();
            inValue.add_cloud_access_account_informationRequest1 = add_cloud_access_account_informationRequest1;
            return ((device_control)(this)).add_cloud_access_account_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        update_cloud_access_account_informationResponse1 Mivolix.ExtensionServices.device_control.update_cloud_access_account_information(update_cloud_access_account_informationRequest request) {
            return base.Channel.update_cloud_access_account_information(request);
        }
        
        public update_cloud_access_account_informationResponse update_cloud_access_account_information(CLOUD_ACCESS_ACCOUNT_ENTRY[] update_cloud_access_account_informationRequest1) {
            update_cloud_access_account_informationRequest inValue = new update_cloud_access_account_informationRequest();
            inValue.update_cloud_access_account_informationRequest1 = update_cloud_access_account_informationRequest1;
            update_cloud_access_account_informationResponse1 retVal = ((device_control)(this)).update_cloud_access_account_information(inValue);
            return retVal.update_cloud_access_account_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<update_cloud_access_account_informationResponse1> Mivolix.ExtensionServices.device_control.update_cloud_access_account_informationAsync(update_cloud_access_account_informationRequest request) {
            return base.Channel.update_cloud_access_account_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<update_cloud_access_account_informationResponse1> update_cloud_access_account_informationAsync(CLOUD_ACCESS_ACCOUNT_ENTRY[] update_cloud_access_account_informationRequest1) {
            update_cloud_access_account_informationRequest inValue = new update_cloud_access_account_informationRequest();
            inValue.update_cloud_access_account_informationRequest1 = update_cloud_access_account_informationRequest1;
            return ((device_control)(this)).update_cloud_access_account_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        delete_cloud_access_account_informationResponse1 Mivolix.ExtensionServices.device_control.delete_cloud_access_account_information(delete_cloud_access_account_informationRequest request) {
            return base.Channel.delete_cloud_access_account_information(request);
        }
        
        public delete_cloud_access_account_informationResponse delete_cloud_access_account_information(int[] delete_cloud_access_account_informationRequest1) {
            delete_cloud_access_account_informationRequest inValue = new delete_cloud_access_account_informationRequest();
            inValue.delete_cloud_access_account_informationRequest1 = delete_cloud_access_account_informationRequest1;
            delete_cloud_access_account_informationResponse1 retVal = ((device_control)(this)).delete_cloud_access_account_information(inValue);
            return retVal.delete_cloud_access_account_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<delete_cloud_access_account_informationResponse1> Mivolix.ExtensionServices.device_control.delete_cloud_access_account_informationAsync(delete_cloud_access_account_informationRequest request) {
            return base.Channel.delete_cloud_access_account_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<delete_cloud_access_account_informationResponse1> delete_cloud_access_account_informationAsync(int[] delete_cloud_access_account_informationRequest1) {
            delete_cloud_access_account_informationRequest inValue = new delete_cloud_access_account_informationRequest();
            inValue.delete_cloud_access_account_informationRequest1 = delete_cloud_access_account_informationRequest1;
            return ((device_control)(this)).delete_cloud_access_account_informationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        search_cloud_access_account_information_by_idResponse1 Mivolix.ExtensionServices.device_control.search_cloud_access_account_information_by_id(search_cloud_access_account_information_by_idRequest1 request) {
            return base.Channel.search_cloud_access_account_information_by_id(request);
        }
        
        public search_cloud_access_account_information_by_idResponse search_cloud_access_account_information_by_id(search_cloud_access_account_information_by_idRequest search_cloud_access_account_information_by_idRequest) {
            search_cloud_access_account_information_by_idRequest1 inValue = new search_cloud_access_account_information_by_idRequest1();
            inValue.search_cloud_access_account_information_by_idRequest = search_cloud_access_account_information_by_idRequest;
            search_cloud_access_account_information_by_idResponse1 retVal = ((device_control)(this)).search_cloud_access_account_information_by_id(inValue);
            return retVal.search_cloud_access_account_information_by_idResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<search_cloud_access_account_information_by_idResponse1> Mivolix.ExtensionServices.device_control.search_cloud_access_account_information_by_idAsync(search_cloud_access_account_information_by_idRequest1 request) {
            return base.Channel.search_cloud_access_account_information_by_idAsync(request);
        }
        
        public System.Threading.Tasks.Task<search_cloud_access_account_information_by_idResponse1> search_cloud_access_account_information_by_idAsync(search_cloud_access_account_information_by_idRequest search_cloud_access_account_information_by_idRequest) {
            search_cloud_access_account_information_by_idRequest1 inValue = new search_cloud_access_account_information_by_idRequest1();
            inValue.search_cloud_access_account_information_by_idRequest = search_cloud_access_account_information_by_idRequest;
            return ((device_control)(this)).search_cloud_access_account_information_by_idAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        search_cloud_access_account_information_by_nameResponse1 Mivolix.ExtensionServices.device_control.search_cloud_access_account_information_by_name(search_cloud_access_account_information_by_nameRequest1 request) {
            return base.Channel.search_cloud_access_account_information_by_name(request);
        }
        
        public search_cloud_access_account_information_by_nameResponse search_cloud_access_account_information_by_name(search_cloud_access_account_information_by_nameRequest search_cloud_access_account_information_by_nameRequest) {
            search_cloud_access_account_information_by_nameRequest1 inValue = new search_cloud_access_account_information_by_nameRequest1();
            inValue.search_cloud_access_account_information_by_nameRequest = search_cloud_access_account_information_by_nameRequest;
            search_cloud_access_account_information_by_nameResponse1 retVal = ((device_control)(this)).search_cloud_access_account_information_by_name(inValue);
            return retVal.search_cloud_access_account_information_by_nameResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<search_cloud_access_account_information_by_nameResponse1> Mivolix.ExtensionServices.device_control.search_cloud_access_account_information_by_nameAsync(search_cloud_access_account_information_by_nameRequest1 request) {
            return base.Channel.search_cloud_access_account_information_by_nameAsync(request);
        }
        
        public System.Threading.Tasks.Task<search_cloud_access_account_information_by_nameResponse1> search_cloud_access_account_information_by_nameAsync(search_cloud_access_account_information_by_nameRequest search_cloud_access_account_information_by_nameRequest) {
            search_cloud_access_account_information_by_nameRequest1 inValue = new search_cloud_access_account_information_by_nameRequest1();
            inValue.search_cloud_access_account_information_by_nameRequest = search_cloud_access_account_information_by_nameRequest;
            return ((device_control)(this)).search_cloud_access_account_information_by_nameAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_cloud_access_account_information_countResponse1 Mivolix.ExtensionServices.device_control.get_cloud_access_account_information_count(get_cloud_access_account_information_countRequest1 request) {
            return base.Channel.get_cloud_access_account_information_count(request);
        }
        
        public get_cloud_access_account_information_countResponse get_cloud_access_account_information_count(get_cloud_access_account_information_countRequest get_cloud_access_account_information_countRequest) {
            get_cloud_access_account_information_countRequest1 inValue = new get_cloud_access_account_information_countRequest1();
            inValue.get_cloud_access_account_information_countRequest = get_cloud_access_account_information_countRequest;
            get_cloud_access_account_information_countResponse1 retVal = ((device_control)(this)).get_cloud_access_account_information_count(inValue);
            return retVal.get_cloud_access_account_information_countResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<get_cloud_access_account_information_countResponse1> Mivolix.ExtensionServices.device_control.get_cloud_access_account_information_countAsync(get_cloud_access_account_information_countRequest1 request) {
            return base.Channel.get_cloud_access_account_information_countAsync(request);
        }
        
        public System.Threading.Tasks.Task<get_cloud_access_account_information_countResponse1> get_cloud_access_account_information_countAsync(get_cloud_access_account_information_countRequest get_cloud_access_account_information_countRequest) {
            get_cloud_access_account_information_countRequest1 inValue = new get_cloud_access_account_information_countRequest1();
            inValue.get_cloud_access_account_information_countRequest = get_cloud_access_account_information_countRequest;
            return ((device_control)(this)).get_cloud_access_account_information_countAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        create_cloud_access_account_information_enumerationResponse1 Mivolix.ExtensionServices.device_control.create_cloud_access_account_information_enumeration(create_cloud_access_account_information_enumerationRequest1 request) {
            return base.Channel.create_cloud_access_account_information_enumeration(request);
        }
        
        public create_cloud_access_account_information_enumerationResponse create_cloud_access_account_information_enumeration(create_cloud_access_account_information_enumerationRequest create_cloud_access_account_information_enumerationRequest) {
            create_cloud_access_account_information_enumerationRequest1 inValue = new create_cloud_access_account_information_enumerationRequest1();
            inValue.create_cloud_access_account_information_enumerationRequest = create_cloud_access_account_information_enumerationRequest;
            create_cloud_access_account_information_enumerationResponse1 retVal = ((device_control)(this)).create_cloud_access_account_information_enumeration(inValue);
            return retVal.create_cloud_access_account_information_enumerationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<create_cloud_access_account_information_enumerationResponse1> Mivolix.ExtensionServices.device_control.create_cloud_access_account_information_enumerationAsync(create_cloud_access_account_information_enumerationRequest1 request) {
            return base.Channel.create_cloud_access_account_information_enumerationAsync(request);
        }
        
        public System.Threading.Tasks.Task<create_cloud_access_account_information_enumerationResponse1> create_cloud_access_account_information_enumerationAsync(create_cloud_access_account_information_enumerationRequest create_cloud_access_account_information_enumerationRequest) {
            create_cloud_access_account_information_enumerationRequest1 inValue = new create_cloud_access_account_information_enumerationRequest1();
            inValue.create_cloud_access_account_information_enumerationRequest = create_cloud_access_account_information_enumerationRequest;
            return ((device_control)(this)).create_cloud_access_account_information_enumerationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_cloud_access_account_information_listResponse1 Mivolix.ExtensionServices.device_control.get_cloud_access_account_information_list(get_cloud_access_account_information_listRequest1 request) {
            return base.Channel.get_cloud_access_account_information_list(request);
        }
        
        public get_cloud_access_account_information_listResponse get_cloud_access_account_information_list(get_cloud_access_account_information_listRequest get_cloud_access_account_information_listRequest) {
            get_cloud_access_account_information_listRequest1 inValue = new get_cloud_access_account_information_listRequest1();
            inValue.get_cloud_access_account_information_listRequest = get_cloud_access_account_information_listRequest;
            get_cloud_access_account_information_listResponse1 retVal = ((device_control)(this)).get_cloud_access_account_information_list(inValue);
            return retVal.get_cloud_access_account_information_listResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<get_cloud_access_account_information_listResponse1> Mivolix.ExtensionServices.device_control.get_cloud_access_account_information_listAsync(get_cloud_access_account_information_listRequest1 request) {
            return base.Channel.get_cloud_access_account_information_listAsync(request);
        }
        
        public System.Threading.Tasks.Task<get_cloud_access_account_information_listResponse1> get_cloud_access_account_information_listAsync(get_cloud_access_account_information_listRequest get_cloud_access_account_information_listRequest) {
            get_cloud_access_account_information_listRequest1 inValue = new get_cloud_access_account_information_listRequest1();
            inValue.get_cloud_access_account_information_listRequest = get_cloud_access_account_information_listRequest;
            return ((device_control)(this)).get_cloud_access_account_information_listAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        destroy_cloud_access_account_information_enumerationResponse1 Mivolix.ExtensionServices.device_control.destroy_cloud_access_account_information_enumeration(destroy_cloud_access_account_information_enumerationRequest1 request) {
            return base.Channel.destroy_cloud_access_account_information_enumeration(request);
        }
        
        public destroy_cloud_access_account_information_enumerationResponse destroy_cloud_access_account_information_enumeration(destroy_cloud_access_account_information_enumerationRequest destroy_cloud_access_account_information_enumerationRequest) {
            destroy_cloud_access_account_information_enumerationRequest1 inValue = new destroy_cloud_access_account_information_enumerationRequest1();
            inValue.destroy_cloud_access_account_information_enumerationRequest = destroy_cloud_access_account_information_enumerationRequest;
            destroy_cloud_access_account_information_enumerationResponse1 retVal = ((device_control)(this)).destroy_cloud_access_account_information_enumeration(inValue);
            return retVal.destroy_cloud_access_account_information_enumerationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<destroy_cloud_access_account_information_enumerationResponse1> Mivolix.ExtensionServices.device_control.destroy_cloud_access_account_information_enumerationAsync(destroy_cloud_access_account_information_enumerationRequest1 request) {
            return base.Channel.destroy_cloud_access_account_information_enumerationAsync(request);
        }
        
        public System.Threading.Tasks.Task<destroy_cloud_access_account_information_enumerationResponse1> destroy_cloud_access_account_information_enumerationAsync(destroy_cloud_access_account_information_enumerationRequest destroy_cloud_access_account_information_enumerationRequest) {
            destroy_cloud_access_account_information_enumerationRequest1 inValue = new destroy_cloud_access_account_information_enumerationRequest1();
            inValue.destroy_cloud_access_account_information_enumerationRequest = destroy_cloud_access_account_information_enumerationRequest;
            return ((device_control)(this)).destroy_cloud_access_account_information_enumerationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        delete_all_cloud_access_account_informationResponse1 Mivolix.ExtensionServices.device_control.delete_all_cloud_access_account_information(delete_all_cloud_access_account_informationRequest1 request) {
            return base.Channel.delete_all_cloud_access_account_information(request);
        }
        
        public delete_all_cloud_access_account_informationResponse delete_all_cloud_access_account_information(delete_all_cloud_access_account_informationRequest delete_all_cloud_access_account_informationRequest) {
            delete_all_cloud_access_account_informationRequest1 inValue = new delete_all_cloud_access_account_informationRequest1();
            inValue.delete_all_cloud_access_account_informationRequest = delete_all_cloud_access_account_informationRequest;
            delete_all_cloud_access_account_informationResponse1 retVal = ((device_control)(this)).delete_all_cloud_access_account_information(inValue);
            return retVal.delete_all_cloud_access_account_informationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<delete_all_cloud_access_account_informationResponse1> Mivolix.ExtensionServices.device_control.delete_all_cloud_access_account_informationAsync(delete_all_cloud_access_account_informationRequest1 request) {
            return base.Channel.delete_all_cloud_access_account_informationAsync(request);
        }
        
        public System.Threading.Tasks.Task<delete_all_cloud_access_account_informationResponse1> delete_all_cloud_access_account_informationAsync(delete_all_cloud_access_account_informationRequest delete_all_cloud_access_account_informationRequest) {
            delete_all_cloud_access_account_informationRequest1 inValue = new delete_all_cloud_access_account_informationRequest1();
            inValue.delete_all_cloud_access_account_informationRequest = delete_all_cloud_access_account_informationRequest;
            return ((device_control)(this)).delete_all_cloud_access_account_informationAsync(inValue);
        }
    }
}
