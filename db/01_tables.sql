-- db/01_tables.sql: the tables that the code names, in their plainest working form (PostgreSQL 15).
-- Table and column names are the code's (folded to lower case): <name>_<code> belongs to reg<code>.
-- No keys or constraints, except a unique index where the code relies on a duplicate-key error
-- after an insert. Those indexes are named <table>_insert_key: the code recognises that error by
-- finding both "INSERT" and "DUPLICATE" in the upper-cased message text, and PostgreSQL's text
-- ("duplicate key value violates unique constraint <name>") carries the first word only through
-- the index name.
-- Where an INSERT has no column list, the columns come first and in the order its VALUES use.
-- Column types follow how the C# reads each column; see the tables report for the evidence.

-- ================================================================================================
-- Tables named in the SQL (FROM / JOIN / INTO / UPDATE / DELETE / INSERT)
-- ================================================================================================

create table reg0005 (
    compania_0005      varchar,
    secuencia_0005     varchar,
    descr_0005         varchar,
    tipo_0005          varchar,
    para_uso_de_0005   varchar,
    modulo_0005        varchar,
    grupo_0005         varchar,
    tipo_doc_0005      varchar,
    almacen_0005       varchar,
    t_precio_0005      varchar,
    activo_0005        varchar,
    apli_impuesto_0005 varchar,
    deta_impuesto_0005 varchar,
    fijo_0005          varchar,
    contado_0005       varchar,
    encadena_0005      varchar,
    traspaso_0005      varchar,
    cheque_pieza_0005  varchar,
    cheque_sec_0005    varchar,
    obligatorio_0005   varchar,
    numero_0005        numeric(18,4)
);

create table reg0013 (
    compania_0013   varchar,
    tipo_doc_0013   varchar,
    descr_0013      varchar,
    modulo_0013     varchar,
    grupo_0013      varchar,
    activo_0013     varchar,
    d_o_c_0013      varchar,
    impuesto_0013   varchar,
    cuenta_cnt_0013 varchar,
    d_o_c_cnt_0013  varchar
);

create table reg0015 (
    compania_0015  varchar,
    grupo_sec_0015 varchar,
    descr_0015     varchar
);

create table reg0019 (
    compania_0019   varchar,
    grupo_tipo_0019 varchar,
    descr_0019      varchar
);

-- column order = the VALUES of its insert without a column list; see report
create table reg0024 (
    compania_0024   varchar,
    r1_ini_0024     numeric(18,4),
    r1_fin_0024     numeric(18,4),
    porce_1_0024    numeric(18,4),
    r2_ini_0024     numeric(18,4),
    r2_fin_0024     numeric(18,4),
    porce_2_0024    numeric(18,4),
    r3_ini_0024     numeric(18,4),
    r3_fin_0024     numeric(18,4),
    porce_3_0024    numeric(18,4),
    r4_ini_0024     numeric(18,4),
    r4_fin_0024     numeric(18,4),
    porce_4_0024    numeric(18,4),
    r5_ini_0024     numeric(18,4),
    r5_fin_0024     numeric(18,4),
    porce_5_0024    numeric(18,4),
    r6_ini_0024     numeric(18,4),
    r6_fin_0024     numeric(18,4),
    porce_6_0024    numeric(18,4),
    creado_por_0024 varchar,
    fecha_cre_0024  timestamp,
    modifi_por_0024 varchar,
    fecha_mod_0024  timestamp
);

create table reg00nl (
    compania_00nl      varchar,
    descr_a_00nl       varchar,
    dia_vence_art_00nl integer
);

create table reg0100 (
    compania_0100 varchar,
    usuario_0100  varchar,
    descr_0100    varchar,
    password_0100 varchar,
    statu_0100    varchar,
    sistema_0100  varchar
);

-- column order = the VALUES of its insert without a column list; see report
create table reg0101 (
    compania_0101   varchar,
    sistema_0101    varchar,
    opcion_m_0101   varchar,
    descr_0101      varchar,
    modifi_por_0101 varchar,
    fecha_mod_0101  timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg0103 (
    compania_0103   varchar,
    sistema_0103    varchar,
    opcion_a_0103   varchar,
    descr_0103      varchar,
    modifi_por_0103 varchar,
    fecha_mod_0103  timestamp
);

create table reg0107 (
    compania_0107 varchar,
    usuario_0107  varchar,
    password_0107 varchar,
    opcion_m_0107 varchar,
    sistema_0107  varchar
);

create table reg0109 (
    compania_0109 varchar,
    usuario_0109  varchar,
    password_0109 varchar,
    opcion_a_0109 varchar,
    sistema_0109  varchar
);

-- column order = the VALUES of its insert without a column list; see report
create table reg0114 (
    compania_0114    varchar,
    usuario_0114     varchar,
    grupo_banca_0114 varchar,
    creado_por_0114  varchar,
    fecha_cre_0114   timestamp
);

create table reg0115 (
    compania_0115 varchar,
    usuario_0115  varchar,
    password_0115 varchar,
    tipo_doc_0115 varchar,
    sistema_0115  varchar
);

create table reg0119 (
    compania_0119 varchar,
    usuario_0119  varchar,
    tipo_msg_0119 varchar
);

-- column order = the VALUES of its insert without a column list; see report
create table reg0121 (
    compania_0121   varchar,
    sistema_0121    varchar,
    usuario_0121    varchar,
    estacion_0121   varchar,
    creado_por_0121 varchar,
    fecha_cre_0121  timestamp
);

create table reg01nl (
    compania_01nl  varchar,
    red_local_01nl varchar,
    tipo_doc_01nl  varchar
);

-- column order = the VALUES of its insert without a column list; see report
create table reg0201 (
    compania_0201       varchar,
    usuario_0201        varchar,
    password_0201       varchar,
    estacion_0201       varchar,
    mac_address_0201    varchar,
    activa_auto_0201    varchar,
    vticket_0201        varchar,
    aticket_0201        varchar,
    vpago_servicio_0201 varchar,
    apago_servicio_0201 varchar,
    vseguro_0201        varchar,
    aseguro_0201        varchar,
    varticulo_0201      varchar,
    aarticulo_0201      varchar,
    veefectivo_0201     varchar,
    aeefectivo_0201     varchar,
    vboleto_0201        varchar,
    aboleto_0201        varchar,
    ufecha_0201         timestamp,
    nl_ip_0201          varchar,
    nl_port_0201        integer,
    nl_url_0201         varchar,
    nl_net_tipo_0201    integer,
    rt_ip_0201          varchar,
    rt_port_0201        integer,
    rt_url_0201         varchar,
    rt_net_tipo_0201    integer,
    va_ip_0201          varchar,
    va_port_0201        integer,
    va_url_0201         varchar,
    va_net_tipo_0201    integer,
    sg_ip_0201          varchar,
    sg_port_0201        integer,
    sg_url_0201         varchar,
    sg_net_tipo_0201    integer,
    bt_ip_0201          varchar,
    bt_port_0201        integer,
    bt_url_0201         varchar,
    bt_net_tipo_0201    integer
);

-- column order = the VALUES of its insert without a column list; see report
create table reg0201a (
    compania_0201a varchar,
    estacion_0201a varchar,
    ufecha_0201a   timestamp
);

create table reg0202 (
    compania_0202    varchar,
    usuario_0202     varchar,
    password_0202    varchar,
    responsable_0202 varchar,
    activa_auto_0202 varchar,
    ufecha_0202      timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg0202a (
    compania_0202a varchar,
    usuario_0202a  varchar,
    estacion_0202a varchar,
    ufecha_0202a   timestamp
);

create table reg0203 (
    compania_0203       varchar,
    usuario_0203        varchar,
    password_0203       varchar,
    consorcio_0203      varchar,
    mac_address_0203    varchar,
    activa_auto_0203    varchar,
    vticket_0203        varchar,
    aticket_0203        varchar,
    vpago_servicio_0203 varchar,
    apago_servicio_0203 varchar,
    vseguro_0203        varchar,
    varticulo_0203      varchar,
    aarticulo_0203      varchar,
    veefectivo_0203     varchar,
    aeefectivo_0203     varchar,
    ufecha_0203         timestamp,
    estacion_0203       varchar
);

create table reg0203a (
    compania_0203a  varchar,
    ufecha_0203a    timestamp,
    consorcio_0203a varchar
);

create table reg0401 (
    compania_0401  varchar,
    fecha_ult_0401 varchar,
    cant_dias_0401 integer
);

create table reg0602 (
    compania_0602 varchar,
    descr_0602    varchar,
    banco_0602    varchar
);

create table reg0607 (
    compania_0607      varchar,
    tipo_concepto_0607 varchar,
    descr_0607         varchar,
    statu_0607         varchar,
    grupo_0607         varchar
);

create table reg2003 (
    compania_2003 varchar,
    ruta_2003     varchar,
    descr_2003    varchar
);

create table reg2004 (
    compania_2004 varchar,
    zona_2004     varchar,
    descr_2004    varchar
);

-- column order = the VALUES of its insert without a column list; see report
create table reg2012a (
    compania_2012a   varchar,
    pais_2012a       varchar,
    descr_2012a      varchar,
    moneda_2012a     varchar,
    statu_2012a      varchar,
    meta_2012a       integer,
    latitud_2012a    numeric(18,4),
    longitud_2012a   numeric(18,4),
    altitud_2012a    numeric(18,4),
    poligono_2012a   varchar,
    creado_por_2012a varchar,
    fecha_cre_2012a  timestamp,
    modifi_por_2012a varchar,
    fecha_mod_2012a  timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg2012b (
    compania_2012b   varchar,
    provincia_2012b  varchar,
    descr_2012b      varchar,
    pais_2012b       varchar,
    statu_2012b      varchar,
    meta_2012b       integer,
    latitud_2012b    numeric(18,4),
    longitud_2012b   numeric(18,4),
    altitud_2012b    numeric(18,4),
    poligono_2012b   varchar,
    creado_por_2012b varchar,
    fecha_cre_2012b  timestamp,
    modifi_por_2012b varchar,
    fecha_mod_2012b  timestamp
);

create table reg2012c (
    compania_2012c  varchar,
    municipio_2012c varchar,
    descr_2012c     varchar,
    meta_2012c      integer,
    latitud_2012c   numeric(18,4),
    longitud_2012c  numeric(18,4),
    altitud_2012c   numeric(18,4)
);

create table reg2012d (
    compania_2012d     varchar,
    distrito_mun_2012d varchar,
    descr_2012d        varchar
);

create table reg2012e (
    compania_2012e varchar,
    seccion_2012e  varchar,
    descr_2012e    varchar
);

-- column order = the VALUES of its insert without a column list; see report
create table reg2012f (
    compania_2012f   varchar,
    paraje_2012f     varchar,
    descr_2012f      varchar,
    seccion_2012f    varchar,
    statu_2012f      varchar,
    meta_2012f       integer,
    latitud_2012f    numeric(18,4),
    longitud_2012f   numeric(18,4),
    altitud_2012f    numeric(18,4),
    poligono_2012f   varchar,
    creado_por_2012f varchar,
    fecha_cre_2012f  timestamp,
    modifi_por_2012f varchar,
    fecha_mod_2012f  timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg2012g (
    compania_2012g   varchar,
    sub_barrio_2012g varchar,
    descr_2012g      varchar,
    paraje_2012g     varchar,
    statu_2012g      varchar,
    meta_2012g       integer,
    latitud_2012g    numeric(18,4),
    longitud_2012g   numeric(18,4),
    altitud_2012g    numeric(18,4),
    poligono_2012g   varchar,
    creado_por_2012g varchar,
    fecha_cre_2012g  timestamp,
    modifi_por_2012g varchar,
    fecha_mod_2012g  timestamp
);

create table reg2101 (
    compania_2101    varchar,
    punto_venta_2101 varchar
);

create table reg3005 (
    compania_3005 varchar,
    almacen_3005  varchar,
    descr_3005    varchar
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9000 (
    compania_9000       varchar,
    grupo_c_numero_9000 varchar,
    descr_9000          varchar,
    statu_9000          varchar,
    creado_por_9000     varchar,
    fecha_cre_9000      timestamp,
    modifi_por_9000     varchar,
    fecha_mod_9000      timestamp
);

create table reg9000a (
    compania_9000a        varchar,
    grupo_c_numero_9000a  varchar,
    loteria_9000a         varchar,
    num_01_9000a          integer,
    fecha_ini_9000a       timestamp,
    gcant_max_quini_9000a numeric(18,4),
    lcant_max_quini_9000a numeric(18,4)
);

create table reg9000b (
    compania_9000b       varchar,
    grupo_c_numero_9000b varchar,
    loteria_9000b        varchar,
    num_01_9000b         integer,
    num_02_9000b         integer,
    fecha_ini_9000b      timestamp,
    gvalor_max_9000b     numeric(18,2),
    lvalor_max_9000b     numeric(18,2)
);

create table reg9000c (
    compania_9000c       varchar,
    grupo_c_numero_9000c varchar,
    loteria_9000c        varchar,
    num_01_9000c         integer,
    num_02_9000c         integer,
    num_03_9000c         integer,
    fecha_ini_9000c      timestamp,
    gvalor_max_9000c     numeric(18,2),
    lvalor_max_9000c     numeric(18,2)
);

create table reg9000efb (
    compania_9000efb       varchar,
    grupo_c_numero_9000efb varchar,
    loteria_9000efb        varchar,
    num_01_9000efb         integer,
    num_02_9000efb         integer,
    num_03_9000efb         integer,
    num_04_9000efb         integer,
    fecha_ini_9000efb      timestamp,
    gvalor_max_9000efb     numeric(18,2),
    lvalor_max_9000efb     numeric(18,2)
);

create table reg9000egb (
    compania_9000egb       varchar,
    grupo_c_numero_9000egb varchar,
    loteria_9000egb        varchar,
    num_01_9000egb         integer,
    num_02_9000egb         integer,
    num_03_9000egb         integer,
    num_04_9000egb         integer,
    fecha_ini_9000egb      timestamp,
    gvalor_max_9000egb     numeric(18,2),
    lvalor_max_9000egb     numeric(18,2)
);

create table reg9000m (
    compania_9000m      varchar,
    grupo_loteria_9000m varchar,
    numero_9000m        integer,
    grupo_numero_9000m  varchar
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9000w (
    compania_9000w        varchar,
    grupo_c_numero_9000w  varchar,
    loteria_9000w         varchar,
    fecha_ini_9000w       timestamp,
    fecha_fin_9000w       timestamp,
    jugada_max_qui_9000w  numeric(18,2),
    jugada_max_pal_9000w  numeric(18,2),
    jugada_max_tri_9000w  numeric(18,2),
    jugada_max_td_9000w   numeric(18,2),
    jugada_max_p3c_9000w  numeric(18,2),
    jugada_max_p3d_9000w  numeric(18,2),
    jugada_max_p4c_9000w  numeric(18,2),
    jugada_max_p4d_9000w  numeric(18,2),
    jugada_max_comb_9000w numeric(18,2),
    jugada_max_pd_9000w   numeric(18,2),
    jugada_max_l04_9000w  numeric(18,2),
    jugada_max_l05_9000w  numeric(18,2),
    jugada_max_l06_9000w  numeric(18,2),
    jugada_max_l07_9000w  numeric(18,2),
    jugada_max_l08_9000w  numeric(18,2),
    jugada_max_s6_9000w   numeric(18,2),
    jugada_max_cc_9000w   numeric(18,2),
    jugada_max_jp_9000w   numeric(18,2),
    jugada_max_q_e_9000w  numeric(18,2),
    jugada_max_p_e_9000w  numeric(18,2),
    jugada_max_pd_e_9000w numeric(18,2),
    jugada_max_t_e_9000w  numeric(18,2),
    jugada_max_td_e_9000w numeric(18,2),
    jugada_max_b_e_9000w  numeric(18,2),
    jugada_max_s_e_9000w  numeric(18,2),
    jugada_max_bm_9000w   numeric(18,2),
    jugada_max_bc_9000w   numeric(18,2),
    jugada_max_bi_9000w   numeric(18,2),
    creado_por_9000w      varchar,
    fecha_cre_9000w       timestamp,
    modifi_por_9000w      varchar,
    fecha_mod_9000w       timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9000wk (
    compania_9000wk        varchar,
    grupo_c_numero_9000wk  varchar,
    fecha_ini_9000wk       timestamp,
    fecha_fin_9000wk       timestamp,
    jugada_max_qui_9000wk  numeric(18,2),
    jugada_max_pal_9000wk  numeric(18,2),
    jugada_max_tri_9000wk  numeric(18,2),
    jugada_max_td_9000wk   numeric(18,2),
    jugada_max_p3c_9000wk  numeric(18,2),
    jugada_max_p3d_9000wk  numeric(18,2),
    jugada_max_p4c_9000wk  numeric(18,2),
    jugada_max_p4d_9000wk  numeric(18,2),
    jugada_max_comb_9000wk numeric(18,2),
    jugada_max_pd_9000wk   numeric(18,2),
    jugada_max_l04_9000wk  numeric(18,2),
    jugada_max_l05_9000wk  numeric(18,2),
    jugada_max_l06_9000wk  numeric(18,2),
    jugada_max_l07_9000wk  numeric(18,2),
    jugada_max_l08_9000wk  numeric(18,2),
    jugada_max_s6_9000wk   numeric(18,2),
    jugada_max_cc_9000wk   numeric(18,2),
    jugada_max_jp_9000wk   numeric(18,2),
    jugada_max_q_e_9000wk  numeric(18,2),
    jugada_max_p_e_9000wk  numeric(18,2),
    jugada_max_pd_e_9000wk numeric(18,2),
    jugada_max_t_e_9000wk  numeric(18,2),
    jugada_max_td_e_9000wk numeric(18,2),
    jugada_max_b_e_9000wk  numeric(18,2),
    jugada_max_s_e_9000wk  numeric(18,2),
    jugada_max_bm_9000wk   numeric(18,2),
    jugada_max_bc_9000wk   numeric(18,2),
    jugada_max_bi_9000wk   numeric(18,2),
    creado_por_9000wk      varchar,
    fecha_cre_9000wk       timestamp,
    modifi_por_9000wk      varchar,
    fecha_mod_9000wk       timestamp
);

create table reg9000x (
    compania_9000x       varchar,
    grupo_c_numero_9000x varchar,
    loteria_9000x        varchar,
    fecha_ini_9000x      timestamp,
    fecha_fin_9000x      timestamp,
    vm_ticket_9000x      numeric(18,4)
);

create table reg9000xa (
    compania_9000xa        varchar,
    grupo_c_numero_9000xa  varchar,
    fecha_ini_9000xa       timestamp,
    fecha_fin_9000xa       timestamp,
    minimo_x_ticket_9000xa numeric(18,4),
    maximo_x_ticket_9000xa numeric(18,4)
);

create table reg9000zea (
    compania_9000zea       varchar,
    loteria_9000zea        varchar,
    num_01_9000zea         integer,
    num_02_9000zea         integer,
    fecha_ini_9000zea      timestamp,
    gvalor_max_9000zea     numeric(18,2),
    lvalor_max_9000zea     numeric(18,2),
    grupo_c_numero_9000zea varchar
);

create table reg9000zfa (
    compania_9000zfa       varchar,
    loteria_9000zfa        varchar,
    num_01_9000zfa         integer,
    num_02_9000zfa         integer,
    num_03_9000zfa         integer,
    fecha_ini_9000zfa      timestamp,
    gvalor_max_9000zfa     numeric(18,2),
    lvalor_max_9000zfa     numeric(18,2),
    grupo_c_numero_9000zfa varchar
);

create table reg9001 (
    compania_9001    varchar,
    grupo_banca_9001 varchar,
    descr_9001       varchar,
    statu_9001       varchar
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9001a (
    compania_9001a    varchar,
    responsable_9001a varchar,
    descr_9001a       varchar,
    statu_9001a       varchar,
    creado_por_9001a  varchar,
    fecha_cre_9001a   timestamp,
    modifi_por_9001a  varchar,
    fecha_mod_9001a   timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9001b (
    compania_9001b    varchar,
    colector_9001b    varchar,
    descr_9001b       varchar,
    responsable_9001b varchar,
    statu_9001b       varchar,
    banca_9001b       varchar,
    creado_por_9001b  varchar,
    fecha_cre_9001b   timestamp,
    modifi_por_9001b  varchar,
    fecha_mod_9001b   timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9001c (
    compania_9001c   varchar,
    socio_9001c      varchar,
    descr_9001c      varchar,
    statu_9001c      varchar,
    creado_por_9001c varchar,
    fecha_cre_9001c  timestamp,
    modifi_por_9001c varchar,
    fecha_mod_9001c  timestamp
);

create table reg9001d (
    compania_9001d            varchar,
    responsable_9001d         varchar,
    nombre_9001d              varchar,
    apodo_9001d               varchar,
    direccion_9001d           varchar,
    telefono_9001d            varchar,
    celular_9001d             varchar,
    whatsapp_9001d            varchar,
    telegram_9001d            varchar,
    email_9001d               varchar,
    pais_9001d                varchar,
    provincia_9001d           varchar,
    municipio_9001d           varchar,
    distrito_mun_9001d        varchar,
    seccion_9001d             varchar,
    paraje_9001d              varchar,
    sub_barrio_9001d          varchar,
    cedula_9001d              varchar,
    sexo_9001d                varchar,
    esta_civil_9001d          varchar,
    tipo_9001d                varchar,
    categoria_9001d           varchar,
    clasifica_9001d           varchar,
    grupo_9001d               varchar,
    zona_9001d                varchar,
    responsable_p_9001d       varchar,
    statu_9001d               varchar,
    cuadra_caja_9001d         varchar,
    fecha_ing_9001d           timestamp,
    fecha_nac_9001d           timestamp,
    porce_venta_9001d         numeric(18,4),
    min_efectivo_9001d        numeric(18,4),
    max_efectivo_9001d        numeric(18,4),
    min_faltante_p_9001d      numeric(18,4),
    dia_sin_cuadra_9001d      integer,
    corte_ante_9001d          timestamp,
    bal_ante_corte_9001d      numeric(18,2),
    banco_9001d               varchar,
    num_cuenta_9001d          varchar,
    latitud_9001d             numeric(18,4),
    longitud_9001d            numeric(18,4),
    altitud_9001d             numeric(18,4),
    poligono_9001d            varchar,
    comentario_1_9001d        varchar,
    comentario_2_9001d        varchar,
    comentario_3_9001d        varchar,
    comentario_4_9001d        varchar,
    max_gastos_sin_apro_9001d integer
);

create table reg9001i (
    compania_9001i    varchar,
    foto_9001i        bytea,
    responsable_9001i varchar
);

create table reg9002 (
    compania_9002        varchar,
    consorcio_9002       varchar,
    descr_9002           varchar,
    direccion_9002       varchar,
    telefono_9002        varchar,
    sub_barrio_9002      varchar,
    statu_9002           varchar,
    tipo_9002            varchar,
    propietario_9002     varchar,
    cedula_9002          varchar,
    pasaporte_9002       varchar,
    rnc_9002             varchar,
    pro_tel_reci_9002    varchar,
    pro_tel_casa_9002    varchar,
    pro_tel_celu_9002    varchar,
    pro_tel_traba_9002   varchar,
    responsable_9002     varchar,
    res_tel_casa_9002    varchar,
    res_tel_celu_9002    varchar,
    res_tel_traba_9002   varchar,
    email_9002           varchar,
    facebook_9002        varchar,
    twitter_9002         varchar,
    t_whatsapp_9002      varchar,
    licencia_num_9002    varchar,
    licencia_cant_9002   integer,
    lic_fecha_ini_9002   varchar,
    lic_fecha_fin_9002   varchar,
    ruta_9002            varchar,
    zona_9002            varchar,
    comentario_1_9002    varchar,
    comentario_2_9002    varchar,
    comentario_3_9002    varchar,
    max_venta_x_dia_9002 numeric(18,4),
    latitud_9002         numeric(18,4),
    longitud_9002        numeric(18,4),
    altitud_9002         numeric(18,4)
);

create table reg9002a (
    compania_9002a  varchar,
    foto_9002a      bytea,
    consorcio_9002a varchar
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9003 (
    compania_9003              varchar,
    banca_9003                 varchar,
    descr_9003                 varchar,
    sec_pusobanca_9003         varchar,
    statu_9003                 varchar,
    grupo_banca_9003           varchar,
    grupo_c_numero_9003        varchar,
    sub_barrio_9003            varchar,
    grupo_pre_pago_9003        varchar,
    direccion_9003             varchar,
    telefono_9003              varchar,
    socio_banca_9003           varchar,
    dia_vence_ticket_9003      integer,
    p_ventas_quiniela_9003     numeric(18,4),
    p_ventas_pale_9003         numeric(18,4),
    p_ventas_tripleta_9003     numeric(18,4),
    p_ventas_td_9003           numeric(18,4),
    p_ventas_p3c_9003          numeric(18,4),
    p_ventas_p3d_9003          numeric(18,4),
    p_ventas_p4c_9003          numeric(18,4),
    p_ventas_p4d_9003          numeric(18,4),
    p_ventas_combinado_9003    numeric(18,4),
    p_ventas_pd_9003           numeric(18,4),
    p_ventas_l04_9003          numeric(18,4),
    p_ventas_l05_9003          numeric(18,4),
    p_ventas_l06_9003          numeric(18,4),
    p_ventas_l07_9003          numeric(18,4),
    p_ventas_l08_9003          numeric(18,4),
    p_ventas_s6_9003           numeric(18,4),
    p_ventas_cc_9003           numeric(18,4),
    p_ventas_jp_9003           numeric(18,4),
    p_ventas_q_e_9003          numeric(18,4),
    p_ventas_p_e_9003          numeric(18,4),
    p_ventas_pd_e_9003         numeric(18,4),
    p_ventas_t_e_9003          numeric(18,4),
    p_ventas_td_e_9003         numeric(18,4),
    p_ventas_b_e_9003          numeric(18,4),
    p_ventas_s_e_9003          numeric(18,4),
    p_ventas_bm_9003           numeric(18,4),
    p_ventas_bc_9003           numeric(18,4),
    p_ventas_bi_9003           numeric(18,4),
    p_rifero_quiniela_9003     numeric(18,4),
    p_rifero_pale_9003         numeric(18,4),
    p_rifero_tripleta_9003     numeric(18,4),
    p_rifero_td_9003           numeric(18,4),
    p_rifero_p3c_9003          numeric(18,4),
    p_rifero_p3d_9003          numeric(18,4),
    p_rifero_p4c_9003          numeric(18,4),
    p_rifero_p4d_9003          numeric(18,4),
    p_rifero_combinado_9003    numeric(18,4),
    p_rifero_pd_9003           numeric(18,4),
    p_rifero_l04_9003          numeric(18,4),
    p_rifero_l05_9003          numeric(18,4),
    p_rifero_l06_9003          numeric(18,4),
    p_rifero_l07_9003          numeric(18,4),
    p_rifero_l08_9003          numeric(18,4),
    p_rifero_s6_9003           numeric(18,4),
    p_rifero_cc_9003           numeric(18,4),
    p_rifero_jp_9003           numeric(18,4),
    p_rifero_q_e_9003          numeric(18,4),
    p_rifero_p_e_9003          numeric(18,4),
    p_rifero_pd_e_9003         numeric(18,4),
    p_rifero_t_e_9003          numeric(18,4),
    p_rifero_td_e_9003         numeric(18,4),
    p_rifero_b_e_9003          numeric(18,4),
    p_rifero_s_e_9003          numeric(18,4),
    p_rifero_bm_9003           numeric(18,4),
    p_rifero_bc_9003           numeric(18,4),
    p_rifero_bi_9003           numeric(18,4),
    porce_socio_9003           numeric(18,4),
    porce_x_uso_9003           numeric(18,4),
    responsable_c_9003         varchar,
    porce_recarga_9003         numeric(18,4),
    porce_boleto_9003          numeric(18,4),
    porce_tel_ps_9003          numeric(18,4),
    porce_electricidad_9003    numeric(18,4),
    porce_agua_9003            numeric(18,4),
    porce_cable_9003           numeric(18,4),
    porce_seguro_9003          numeric(18,4),
    porce_pago_9003            numeric(18,4),
    imp_comi_venta_9003        numeric(18,4),
    imp_comi_pago_9003         numeric(18,4),
    imp_comi_recarga_9003      numeric(18,4),
    imp_comi_boleto_9003       numeric(18,4),
    imp_comi_ps_9003           numeric(18,4),
    imp_comi_electricidad_9003 numeric(18,4),
    imp_comi_agua_9003         numeric(18,4),
    imp_comi_cable_9003        numeric(18,4),
    imp_comi_seguro_9003       numeric(18,4),
    ruta_9003                  varchar,
    zona_9003                  varchar,
    consorcio_9003             varchar,
    longitud_9003              numeric(18,4),
    latitud_9003               numeric(18,4),
    altitud_9003               numeric(18,4),
    comentario_1_9003          varchar,
    comentario_2_9003          varchar,
    comentario_3_9003          varchar,
    direc_ref_9003             varchar,
    periferico_9003            varchar,
    clasifica_9003             varchar,
    tipo_9003                  varchar,
    grupo_9003                 varchar,
    categoria_9003             varchar,
    categoria_n_9003           varchar,
    categoria_r_9003           varchar,
    categoria_g_9003           varchar,
    orden_visita_9003          varchar,
    orden_visita_esp_9003      varchar,
    creado_por_9003            varchar,
    fecha_cre_9003             timestamp,
    modifi_por_9003            varchar,
    fecha_mod_9003             timestamp,
    estacion_9003              varchar
);

create table reg9003a (
    compania_9003a varchar,
    foto_9003a     bytea,
    banca_9003a    varchar
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9005 (
    compania_9005        varchar,
    estacion_9005        varchar,
    descr_9005           varchar,
    fecha_uticket_9005   timestamp,
    banca_9005           varchar,
    sec_hacer_tick_9005  varchar,
    sec_pago_tick_9005   varchar,
    sec_trans_gasto_9005 varchar,
    sec_gana_ticket_9005 varchar,
    sec_depo_ticket_9005 varchar,
    sec_comirifero_9005  varchar,
    sec_comiventa_9005   varchar,
    sec_entre_mensa_9005 varchar,
    cliente_9005         varchar,
    statu_9005           varchar,
    reimpri_ticket_9005  varchar,
    copia_ticket_9005    varchar,
    venta_futura_9005    varchar,
    tipo_venta_qui_9005  varchar,
    activa_qui_9005      varchar,
    activa_pale_9005     varchar,
    activa_tri_9005      varchar,
    activa_td_9005       varchar,
    activa_p3c_9005      varchar,
    activa_p3d_9005      varchar,
    activa_p4c_9005      varchar,
    activa_p4d_9005      varchar,
    activa_comb_9005     varchar,
    activa_pd_9005       varchar,
    activa_l04_9005      varchar,
    activa_l05_9005      varchar,
    activa_l06_9005      varchar,
    activa_l07_9005      varchar,
    activa_l08_9005      varchar,
    activa_s6_9005       varchar,
    activa_cc_9005       varchar,
    activa_jp_9005       varchar,
    activa_q_e_9005      varchar,
    activa_p_e_9005      varchar,
    activa_pd_e_9005     varchar,
    activa_t_e_9005      varchar,
    activa_td_e_9005     varchar,
    activa_b_e_9005      varchar,
    activa_s_e_9005      varchar,
    activa_bm_9005       varchar,
    activa_bc_9005       varchar,
    activa_bi_9005       varchar,
    cant_max_quini_9005  numeric(18,4),
    valor_max_pale_9005  numeric(18,2),
    valor_max_tri_9005   numeric(18,2),
    valor_max_td_9005    numeric(18,2),
    valor_max_p3c_9005   numeric(18,2),
    valor_max_p3d_9005   numeric(18,2),
    valor_max_p4c_9005   numeric(18,2),
    valor_max_p4d_9005   numeric(18,2),
    valor_max_comb_9005  numeric(18,2),
    valor_max_pd_9005    numeric(18,2),
    valor_max_l04_9005   numeric(18,2),
    valor_max_l05_9005   numeric(18,2),
    valor_max_l06_9005   numeric(18,2),
    valor_max_l07_9005   numeric(18,2),
    valor_max_l08_9005   numeric(18,2),
    valor_max_s6_9005    numeric(18,2),
    valor_max_cc_9005    numeric(18,2),
    valor_max_jp_9005    numeric(18,2),
    valor_max_q_e_9005   numeric(18,2),
    valor_max_p_e_9005   numeric(18,2),
    valor_max_pd_e_9005  numeric(18,2),
    valor_max_t_e_9005   numeric(18,2),
    valor_max_td_e_9005  numeric(18,2),
    valor_max_b_e_9005   numeric(18,2),
    valor_max_s_e_9005   numeric(18,2),
    valor_max_bm_9005    numeric(18,2),
    valor_max_bc_9005    numeric(18,2),
    valor_max_bi_9005    numeric(18,2),
    max_vt_9005          numeric(18,4),
    max_rt_9005          numeric(18,4),
    max_bt_9005          numeric(18,4),
    max_ps_9005          numeric(18,4),
    max_el_9005          numeric(18,4),
    max_ag_9005          numeric(18,4),
    max_cb_9005          numeric(18,4),
    max_va_9005          numeric(18,4),
    max_se_9005          numeric(18,4),
    min_ec_9005          numeric(18,4),
    max_ec_9005          numeric(18,4),
    max_pt_9005          numeric(18,4),
    limite_cre_9005      numeric(18,2),
    encabezado_01_9005   varchar,
    encabezado_02_9005   varchar,
    encabezado_03_9005   varchar,
    encabezado_04_9005   varchar,
    pie_01_9005          varchar,
    pie_02_9005          varchar,
    pie_03_9005          varchar,
    pie_04_9005          varchar,
    key_9005             varchar,
    tipo_impresion_9005  varchar,
    licencia_num_9005    varchar,
    longitud_9005        numeric(18,4),
    latitud_9005         numeric(18,4),
    altitud_9005         numeric(18,4),
    local_id_9005        varchar,
    terminal_id_9005     integer,
    tipo_terminal_9005   varchar,
    creado_por_9005      varchar,
    fecha_cre_9005       timestamp,
    modifi_por_9005      varchar,
    fecha_mod_9005       timestamp
);

create table reg9005q (
    compania_9005q varchar,
    estacion_9005q varchar
);

create table reg9007 (
    compania_9007             varchar,
    loteria_9007              varchar,
    descr_9007                varchar,
    sec_hacer_tick_9007       varchar,
    sec_pago_tick_9007        varchar,
    sec_gana_ticket_9007      varchar,
    sec_comirifero_9007       varchar,
    dia_domi_9007             varchar,
    dia_lune_9007             varchar,
    dia_mart_9007             varchar,
    dia_mier_9007             varchar,
    dia_juev_9007             varchar,
    dia_vier_9007             varchar,
    dia_saba_9007             varchar,
    activa_qui_9007           varchar,
    activa_pale_9007          varchar,
    activa_tri_9007           varchar,
    activa_td_9007            varchar,
    activa_p3c_9007           varchar,
    activa_p3d_9007           varchar,
    activa_p4c_9007           varchar,
    activa_p4d_9007           varchar,
    activa_comb_9007          varchar,
    activa_pd_9007            varchar,
    activa_l04_9007           varchar,
    activa_l05_9007           varchar,
    activa_l06_9007           varchar,
    activa_l07_9007           varchar,
    activa_l08_9007           varchar,
    activa_s6_9007            varchar,
    activa_cc_9007            varchar,
    activa_jp_9007            varchar,
    activa_q_e_9007           varchar,
    activa_p_e_9007           varchar,
    activa_pd_e_9007          varchar,
    activa_t_e_9007           varchar,
    activa_td_e_9007          varchar,
    activa_b_e_9007           varchar,
    activa_s_e_9007           varchar,
    activa_bm_9007            varchar,
    activa_bc_9007            varchar,
    activa_bi_9007            varchar,
    statu_9007                varchar,
    grupo_9007                varchar,
    dia_semana_9007           integer,
    hora_inicio_9007          varchar,
    hora_cierre_9007          varchar,
    tchequea_ant_hcierre_9007 numeric(18,4),
    tipo_combinacion_9007     varchar,
    numeros_max_9007          integer,
    cantidad_num_9007         integer,
    num_extra_9007            integer,
    cant_max_quini_9007       numeric(18,4),
    valor_max_pale_9007       numeric(18,2),
    valor_max_tri_9007        numeric(18,2),
    valor_max_td_9007         numeric(18,2),
    valor_max_p3c_9007        numeric(18,2),
    valor_max_p3d_9007        numeric(18,2),
    valor_max_p4c_9007        numeric(18,2),
    valor_max_p4d_9007        numeric(18,2),
    valor_max_comb_9007       numeric(18,2),
    valor_max_pd_9007         numeric(18,2),
    valor_max_l04_9007        numeric(18,2),
    valor_max_l05_9007        numeric(18,2),
    valor_max_l06_9007        numeric(18,2),
    valor_max_l07_9007        numeric(18,2),
    valor_max_l08_9007        numeric(18,2),
    valor_max_s6_9007         numeric(18,2),
    valor_max_cc_9007         numeric(18,2),
    valor_max_jp_9007         numeric(18,2),
    valor_max_q_e_9007        numeric(18,2),
    valor_max_p_e_9007        numeric(18,2),
    valor_max_pd_e_9007       numeric(18,2),
    valor_max_t_e_9007        numeric(18,2),
    valor_max_td_e_9007       numeric(18,2),
    valor_max_b_e_9007        numeric(18,2),
    valor_max_s_e_9007        numeric(18,2),
    valor_max_bm_9007         numeric(18,2),
    valor_max_bc_9007         numeric(18,2),
    valor_max_bi_9007         numeric(18,2),
    p_ventas_quiniela_9007    numeric(18,4),
    p_ventas_pale_9007        numeric(18,4),
    p_ventas_tripleta_9007    numeric(18,4),
    p_ventas_td_9007          numeric(18,4),
    p_ventas_p3c_9007         numeric(18,4),
    p_ventas_p3d_9007         numeric(18,4),
    p_ventas_p4c_9007         numeric(18,4),
    p_ventas_p4d_9007         numeric(18,4),
    p_ventas_combinado_9007   numeric(18,4),
    p_ventas_pd_9007          numeric(18,4),
    p_ventas_l04_9007         numeric(18,4),
    p_ventas_l05_9007         numeric(18,4),
    p_ventas_l06_9007         numeric(18,4),
    p_ventas_l07_9007         numeric(18,4),
    p_ventas_l08_9007         numeric(18,4),
    p_ventas_s6_9007          numeric(18,4),
    p_ventas_cc_9007          numeric(18,4),
    p_ventas_jp_9007          numeric(18,4),
    p_ventas_q_e_9007         numeric(18,4),
    p_ventas_p_e_9007         numeric(18,4),
    p_ventas_pd_e_9007        numeric(18,4),
    p_ventas_t_e_9007         numeric(18,4),
    p_ventas_td_e_9007        numeric(18,4),
    p_ventas_b_e_9007         numeric(18,4),
    p_ventas_s_e_9007         numeric(18,4),
    p_ventas_bm_9007          numeric(18,4),
    p_ventas_bc_9007          numeric(18,4),
    p_ventas_bi_9007          numeric(18,4),
    p_rifero_quiniela_9007    numeric(18,4),
    p_rifero_pale_9007        numeric(18,4),
    p_rifero_tripleta_9007    numeric(18,4),
    p_rifero_td_9007          numeric(18,4),
    p_rifero_p3c_9007         numeric(18,4),
    p_rifero_p3d_9007         numeric(18,4),
    p_rifero_p4c_9007         numeric(18,4),
    p_rifero_p4d_9007         numeric(18,4),
    p_rifero_combinado_9007   numeric(18,4),
    p_rifero_pd_9007          numeric(18,4),
    p_rifero_l04_9007         numeric(18,4),
    p_rifero_l05_9007         numeric(18,4),
    p_rifero_l06_9007         numeric(18,4),
    p_rifero_l07_9007         numeric(18,4),
    p_rifero_l08_9007         numeric(18,4),
    p_rifero_s6_9007          numeric(18,4),
    p_rifero_cc_9007          numeric(18,4),
    p_rifero_jp_9007          numeric(18,4),
    p_rifero_q_e_9007         numeric(18,4),
    p_rifero_p_e_9007         numeric(18,4),
    p_rifero_pd_e_9007        numeric(18,4),
    p_rifero_t_e_9007         numeric(18,4),
    p_rifero_td_e_9007        numeric(18,4),
    p_rifero_b_e_9007         numeric(18,4),
    p_rifero_s_e_9007         numeric(18,4),
    p_rifero_bm_9007          numeric(18,4),
    p_rifero_bc_9007          numeric(18,4),
    p_rifero_bi_9007          numeric(18,4),
    estacion_9007             varchar
);

create table reg9007b (
    compania_9007b         varchar,
    grupo_9007b            varchar,
    descr_9007b            varchar,
    descr_corta_9007b      varchar,
    statu_9007b            varchar,
    orden_9007b            integer,
    color_9007b            varchar,
    empieza_en_9007b       integer,
    repite_num_9007b       varchar,
    boleto_apuesta_9007b   integer,
    sorteo_max_sec_9007b   integer,
    grupo_imp_9007b        varchar,
    tipo_jugada_esp_9007b  varchar,
    aprobar_ip_9007b       varchar,
    aprobar_puerto_9007b   integer,
    aprobar_url_9007b      varchar,
    consorcio_a_9007b      varchar,
    dig_num_gana_9007b     varchar,
    intervalo_9007b        integer,
    jp_cant_x_ticket_9007b integer,
    jp_v_min_9007b         numeric(18,4),
    jp_v_min_gratis_9007b  numeric(18,4),
    seg_desp_premio_9007b  integer,
    sec_pago_9007b         varchar,
    grupo_h_9007b          varchar
);

create table reg9007e (
    compania_9007e           varchar,
    grupo_banca_9007e        varchar,
    grupo_loteria_9007e      varchar,
    statu_9007e              varchar,
    p_ventas_quiniela_9007e  numeric(18,4),
    p_ventas_pale_9007e      numeric(18,4),
    p_ventas_tripleta_9007e  numeric(18,4),
    p_ventas_td_9007e        numeric(18,4),
    p_ventas_p3c_9007e       numeric(18,4),
    p_ventas_p3d_9007e       numeric(18,4),
    p_ventas_p4c_9007e       numeric(18,4),
    p_ventas_p4d_9007e       numeric(18,4),
    p_ventas_combinado_9007e numeric(18,4),
    p_ventas_pd_9007e        numeric(18,4),
    p_ventas_l04_9007e       numeric(18,4),
    p_ventas_l05_9007e       numeric(18,4),
    p_ventas_l06_9007e       numeric(18,4),
    p_ventas_l07_9007e       numeric(18,4),
    p_ventas_l08_9007e       numeric(18,4),
    p_ventas_s6_9007e        numeric(18,4),
    p_ventas_cc_9007e        numeric(18,4),
    p_ventas_jp_9007e        numeric(18,4),
    p_ventas_q_e_9007e       numeric(18,4),
    p_ventas_p_e_9007e       numeric(18,4),
    p_ventas_pd_e_9007e      numeric(18,4),
    p_ventas_t_e_9007e       numeric(18,4),
    p_ventas_td_e_9007e      numeric(18,4),
    p_ventas_b_e_9007e       numeric(18,4),
    p_ventas_s_e_9007e       numeric(18,4),
    p_ventas_bm_9007e        numeric(18,4),
    p_ventas_bc_9007e        numeric(18,4),
    p_ventas_bi_9007e        numeric(18,4),
    p_rifero_quiniela_9007e  numeric(18,4),
    p_rifero_pale_9007e      numeric(18,4),
    p_rifero_tripleta_9007e  numeric(18,4),
    p_rifero_td_9007e        numeric(18,4),
    p_rifero_p3c_9007e       numeric(18,4),
    p_rifero_p3d_9007e       numeric(18,4),
    p_rifero_p4c_9007e       numeric(18,4),
    p_rifero_p4d_9007e       numeric(18,4),
    p_rifero_combinado_9007e numeric(18,4),
    p_rifero_pd_9007e        numeric(18,4),
    p_rifero_l04_9007e       numeric(18,4),
    p_rifero_l05_9007e       numeric(18,4),
    p_rifero_l06_9007e       numeric(18,4),
    p_rifero_l07_9007e       numeric(18,4),
    p_rifero_l08_9007e       numeric(18,4),
    p_rifero_s6_9007e        numeric(18,4),
    p_rifero_cc_9007e        numeric(18,4),
    p_rifero_jp_9007e        numeric(18,4),
    p_rifero_q_e_9007e       numeric(18,4),
    p_rifero_p_e_9007e       numeric(18,4),
    p_rifero_pd_e_9007e      numeric(18,4),
    p_rifero_t_e_9007e       numeric(18,4),
    p_rifero_td_e_9007e      numeric(18,4),
    p_rifero_b_e_9007e       numeric(18,4),
    p_rifero_s_e_9007e       numeric(18,4),
    p_rifero_bm_9007e        numeric(18,4),
    p_rifero_bc_9007e        numeric(18,4),
    p_rifero_bi_9007e        numeric(18,4),
    porce_pago_9007e         numeric(18,4),
    imp_comi_venta_9007e     numeric(18,4),
    imp_comi_pago_9007e      numeric(18,4)
);

create table reg9007g (
    compania_9007g        varchar,
    dia_semana_9007g      integer,
    loteria_9007g         varchar,
    hora_inicio_9007g     varchar,
    hora_cierre_9007g     varchar,
    loteria_a_9007g       varchar,
    min_desp_premio_9007g bigint
);

create table reg9007i (
    compania_9007i varchar,
    foto_9007i     bytea,
    premio_9007i   varchar,
    descr_9007i    varchar
);

create table reg9007k (
    compania_9007k varchar,
    grupo_9007k    varchar,
    n_sorteo_9007k integer,
    fecha_9007k    timestamp
);

create table reg9008 (
    compania_9008       varchar,
    grupo_pre_pago_9008 varchar,
    descr_9008          varchar
);

create table reg9008c (
    compania_9008c        varchar,
    grupo_pre_pago_9008c  varchar,
    grupo_9008c           varchar,
    statu_9008c           varchar,
    precio_quini_9008c    numeric(18,2),
    paga_quini_1p_9008c   numeric(18,2),
    paga_quini_2p_9008c   numeric(18,2),
    paga_quini_3p_9008c   numeric(18,2),
    precio_pale_9008c     numeric(18,2),
    paga_pale_12_9008c    numeric(18,2),
    paga_pale_13_9008c    numeric(18,2),
    paga_pale_23_9008c    numeric(18,2),
    paga_pale_1n_9008c    numeric(18,2),
    precio_pd_9008c       numeric(18,2),
    paga_pd_9008c         numeric(18,2),
    paga_pd_23_9008c      numeric(18,2),
    paga_pd_1n_9008c      numeric(18,2),
    precio_tri_9008c      numeric(18,2),
    paga_tri_9008c        numeric(18,2),
    paga_tri_2do_12_9008c numeric(18,2),
    paga_tri_2do_13_9008c numeric(18,2),
    paga_tri_2do_23_9008c numeric(18,2),
    paga_tri_1n_9008c     numeric(18,2),
    precio_td_9008c       numeric(18,2),
    paga_td_9008c         numeric(18,2),
    paga_td_2do_12_9008c  numeric(18,2),
    paga_td_2do_13_9008c  numeric(18,2),
    paga_td_2do_23_9008c  numeric(18,2),
    paga_td_1n_9008c      numeric(18,2),
    precio_p3c_9008c      numeric(18,2),
    paga_p3c_9008c        numeric(18,2),
    paga_p3c_2n_9008c     numeric(18,2),
    paga_p3c_1n_9008c     numeric(18,2),
    precio_p3d_9008c      numeric(18,2),
    paga_p3d_9008c        numeric(18,2),
    paga_p3d_2n_9008c     numeric(18,2),
    paga_p3d_1n_9008c     numeric(18,2),
    precio_p4c_9008c      numeric(18,2),
    paga_p4c_1211_9008c   numeric(18,2),
    paga_p4c_1122_9008c   numeric(18,2),
    paga_p4c_1123_9008c   numeric(18,2),
    paga_p4c_1234_9008c   numeric(18,2),
    paga_p4c_1111_9008c   numeric(18,2),
    paga_p4c_3n_9008c     numeric(18,2),
    paga_p4c_2n_9008c     numeric(18,2),
    paga_p4c_1n_9008c     numeric(18,2),
    precio_p4d_9008c      numeric(18,2),
    paga_p4d_9008c        numeric(18,2),
    paga_p4d_3n_9008c     numeric(18,2),
    paga_p4d_2n_9008c     numeric(18,2),
    paga_p4d_1n_9008c     numeric(18,2),
    precio_q_e_9008c      numeric(18,2),
    paga_q_e_1e_9008c     numeric(18,2),
    paga_q_e_2e_9008c     numeric(18,2),
    paga_q_e_3e_9008c     numeric(18,2),
    paga_q_e_1n_9008c     numeric(18,2),
    precio_p_e_9008c      numeric(18,2),
    paga_p_e_12e_9008c    numeric(18,2),
    paga_p_e_13e_9008c    numeric(18,2),
    paga_p_e_23e_9008c    numeric(18,2),
    paga_p_e_2n_9008c     numeric(18,2),
    paga_p_e_1ne_9008c    numeric(18,2),
    paga_p_e_e_9008c      numeric(18,2),
    precio_pd_e_9008c     numeric(18,2),
    paga_pd_e_12e_9008c   numeric(18,2),
    paga_pd_e_13e_9008c   numeric(18,2),
    paga_pd_e_23e_9008c   numeric(18,2),
    paga_pd_e_2n_9008c    numeric(18,2),
    paga_pd_e_1ne_9008c   numeric(18,2),
    paga_pd_e_e_9008c     numeric(18,2),
    precio_t_e_9008c      numeric(18,2),
    paga_t_e_9008c        numeric(18,2),
    paga_t_e_3n_9008c     numeric(18,2),
    paga_t_e_2ne_9008c    numeric(18,2),
    paga_t_e_2n_9008c     numeric(18,2),
    paga_t_e_1ne_9008c    numeric(18,2),
    precio_td_e_9008c     numeric(18,2),
    paga_td_e_9008c       numeric(18,2),
    paga_td_e_3ne_9008c   numeric(18,2),
    paga_td_e_3n_9008c    numeric(18,2),
    paga_td_e_2ne_9008c   numeric(18,2),
    paga_td_e_2n_9008c    numeric(18,2),
    paga_td_e_1ne_9008c   numeric(18,2),
    precio_dt_9008c       numeric(18,2),
    paga_dt_11_9008c      numeric(18,2),
    paga_dt_12_9008c      numeric(18,2),
    paga_dt_13_9008c      numeric(18,2),
    paga_dt_22_9008c      numeric(18,2),
    paga_dt_23_9008c      numeric(18,2),
    paga_dt_33_9008c      numeric(18,2),
    precio_b_e_9008c      numeric(18,2),
    paga_b_e_9008c        numeric(18,2),
    paga_b_e_5n_9008c     numeric(18,2),
    paga_b_e_e_9008c      numeric(18,2),
    precio_bm_9008c       numeric(18,2),
    paga_bm_4e_9008c      numeric(18,2),
    paga_bm_a40n_9008c    numeric(18,2),
    paga_bm_d40n_9008c    numeric(18,2),
    precio_bc_9008c       numeric(18,2),
    paga_bc_9008c         numeric(18,2),
    precio_bi_9008c       numeric(18,2),
    paga_bi_9008c         numeric(18,2)
);

create table reg9008j (
    compania_9008j        varchar,
    grupo_pre_pago_9008j  varchar,
    precio_quini_9008j    numeric(18,2),
    paga_quini_1p_9008j   numeric(18,2),
    paga_quini_2p_9008j   numeric(18,2),
    precio_pale_9008j     numeric(18,2),
    paga_pale_12_9008j    numeric(18,2),
    paga_pale_1n_1p_9008j numeric(18,2),
    paga_pale_1n_2p_9008j numeric(18,2),
    statu_9008j           varchar
);

create table reg9011 (
    compania_9011       varchar,
    estacion_9011       varchar,
    sec_ticket_9011     varchar,
    doc_ticket_9011     varchar,
    fecha_act_9011      timestamp,
    fecha_juego_9011    timestamp,
    serial_9011         varchar,
    loteria_9011        varchar,
    n_sorteo_9011       integer,
    tipo_9011           varchar,
    cliente_9011        varchar,
    gano_ticket_9011    varchar,
    statu_9011          varchar,
    hora_anulado_9011   varchar,
    reimpreso_9011      varchar,
    hora_reimpreso_9011 varchar,
    tipo_jugada_9011    varchar,
    numero_jugada_9011  integer,
    precio_quini_9011   numeric(18,2),
    cant_quini_9011     numeric(18,4),
    valor_quini_9011    numeric(18,2),
    valor_pale_9011     numeric(18,2),
    valor_tri_9011      numeric(18,2),
    valor_td_9011       numeric(18,2),
    valor_pd_9011       numeric(18,2),
    valor_l04_9011      numeric(18,2),
    valor_l05_9011      numeric(18,2),
    valor_l06_9011      numeric(18,2),
    valor_l07_9011      numeric(18,2),
    valor_l08_9011      numeric(18,2),
    valor_s6_9011       numeric(18,2),
    valor_cc_9011       numeric(18,2),
    valor_jp_9011       numeric(18,2),
    valor_q_e_9011      numeric(18,2),
    valor_p_e_9011      numeric(18,2),
    valor_pd_e_9011     numeric(18,2),
    valor_t_e_9011      numeric(18,2),
    valor_td_e_9011     numeric(18,2),
    valor_b_e_9011      numeric(18,2),
    valor_s_e_9011      numeric(18,2),
    valor_bm_9011       numeric(18,2),
    valor_bc_9011       numeric(18,2),
    valor_bi_9011       numeric(18,2),
    valor_ticket_9011   numeric(18,2),
    efectivo_9011       numeric(18,2),
    valor_ganara_9011   numeric(18,2),
    valor_impuesto_9011 numeric(18,2)
);

create table reg9011b (
    compania_9011b   varchar,
    estacion_9011b   varchar,
    sec_ticket_9011b varchar,
    doc_ticket_9011b varchar,
    nlinea_9011b     integer
);

create table reg9014 (
    compania_9014       varchar,
    estacion_9014       varchar,
    sec_ticket_9014     varchar,
    doc_ticket_9014     varchar,
    fecha_act_9014      timestamp,
    fecha_juego_9014    timestamp,
    serial_9014         varchar,
    tipo_9014           varchar,
    cliente_9014        varchar,
    gano_ticket_9014    varchar,
    statu_9014          varchar,
    hora_anulado_9014   varchar,
    reimpreso_9014      varchar,
    hora_reimpreso_9014 varchar,
    tipo_jugada_9014    varchar,
    numero_jugada_9014  integer,
    precio_quini_9014   numeric(18,2),
    cant_quini_9014     numeric(18,4),
    valor_quini_9014    numeric(18,2),
    valor_pale_9014     numeric(18,2),
    valor_tri_9014      numeric(18,2),
    valor_td_9014       numeric(18,2),
    valor_pd_9014       numeric(18,2),
    valor_l04_9014      numeric(18,2),
    valor_l05_9014      numeric(18,2),
    valor_l06_9014      numeric(18,2),
    valor_l07_9014      numeric(18,2),
    valor_l08_9014      numeric(18,2),
    valor_s6_9014       numeric(18,2),
    valor_cc_9014       numeric(18,2),
    valor_jp_9014       numeric(18,2),
    valor_q_e_9014      numeric(18,2),
    valor_p_e_9014      numeric(18,2),
    valor_pd_e_9014     numeric(18,2),
    valor_t_e_9014      numeric(18,2),
    valor_td_e_9014     numeric(18,2),
    valor_b_e_9014      numeric(18,2),
    valor_s_e_9014      numeric(18,2),
    valor_bm_9014       numeric(18,2),
    valor_bc_9014       numeric(18,2),
    valor_bi_9014       numeric(18,2),
    valor_ticket_9014   numeric(18,2),
    efectivo_9014       numeric(18,2),
    valor_ganara_9014   numeric(18,2),
    valor_impuesto_9014 numeric(18,2),
    n_sorteo_9014       integer,
    serial_g_9014       varchar,
    loteria_9014        varchar
);
-- ITicket: an insert-duplicate error is answered "Se Duplico El Serial" after Lee_ticket_Control_Duplicate (CNL_TT.cs:2589)
create unique index reg9014_insert_key on reg9014 (compania_9014, estacion_9014, sec_ticket_9014, doc_ticket_9014);

create table reg9015 (
    compania_9015   varchar,
    estacion_9015   varchar,
    sec_tra_9015    varchar,
    doc_tra_9015    varchar,
    fecha_9015      varchar,
    tipo_doc_9015   varchar,
    concepto_9015   varchar,
    fijo_9015       varchar,
    d_o_c_9015      varchar,
    audito_9015     varchar,
    valor_deb_9015  numeric(18,2),
    valor_cre_9015  numeric(18,2),
    creado_por_9015 varchar,
    fecha_cre_9015  timestamp
);
-- IIngresoGasto / I9015 are retried with the next document number on an insert-duplicate error (CNL_DB.6.cs:895, CNL_DB04.cs:871, CNL_DB_01.2.cs:146, CNL_TT.3.cs:809)
create unique index reg9015_insert_key on reg9015 (compania_9015, estacion_9015, sec_tra_9015, doc_tra_9015);

create table reg9018 (
    compania_9018     varchar,
    estacion_9018     varchar,
    sec_depo_9018     varchar,
    doc_depo_9018     varchar,
    sec_ticket_9018   varchar,
    doc_ticket_9018   varchar,
    valor_ganado_9018 numeric(18,2)
);
-- I9018 is retried with the next deposit number on an insert-duplicate error (CNL_TT.3.cs:924)
create unique index reg9018_insert_key on reg9018 (compania_9018, estacion_9018, sec_depo_9018, doc_depo_9018);

-- column order = the VALUES of its insert without a column list; see report
create table reg9019 (
    compania_9019   varchar,
    estacion_9019   varchar,
    secuencia_9019  varchar,
    numero_9019     integer,
    creado_por_9019 varchar,
    fecha_cre_9019  timestamp,
    modifi_por_9019 varchar,
    fecha_mod_9019  timestamp
);

create table reg9021 (
    compania_9021  varchar,
    loteria_9021   varchar,
    fecha_9021     timestamp,
    sorteo_9021    integer,
    premio_01_9021 integer,
    premio_02_9021 integer,
    premio_03_9021 integer,
    premio_04_9021 integer,
    premio_05_9021 integer,
    premio_06_9021 integer,
    premio_07_9021 integer,
    premio_08_9021 integer,
    premio_09_9021 integer,
    premio_10_9021 integer,
    fecha_mod_9021 timestamp
);

create table reg9022 (
    compania_9022 varchar,
    loteria_9022  varchar,
    fecha_9022    timestamp,
    sorteo_9022   integer
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9027 (
    compania_9027       varchar,
    estacion_9027       varchar,
    loteria_9027        varchar,
    cant_max_quini_9027 numeric(18,4),
    valor_max_pale_9027 numeric(18,2),
    valor_max_tri_9027  numeric(18,2),
    valor_max_td_9027   numeric(18,2),
    valor_max_p3c_9027  numeric(18,2),
    valor_max_p3d_9027  numeric(18,2),
    valor_max_p4c_9027  numeric(18,2),
    valor_max_p4d_9027  numeric(18,2),
    valor_max_comb_9027 numeric(18,2),
    valor_max_pd_9027   numeric(18,2),
    valor_max_l04_9027  numeric(18,2),
    valor_max_l05_9027  numeric(18,2),
    valor_max_l06_9027  numeric(18,2),
    valor_max_l07_9027  numeric(18,2),
    valor_max_l08_9027  numeric(18,2),
    valor_max_s6_9027   numeric(18,2),
    valor_max_cc_9027   numeric(18,2),
    valor_max_jp_9027   numeric(18,2),
    valor_max_q_e_9027  numeric(18,2),
    valor_max_p_e_9027  numeric(18,2),
    valor_max_pd_e_9027 numeric(18,2),
    valor_max_t_e_9027  numeric(18,2),
    valor_max_td_e_9027 numeric(18,2),
    valor_max_b_e_9027  numeric(18,2),
    valor_max_s_e_9027  numeric(18,2),
    valor_max_bm_9027   numeric(18,2),
    valor_max_bc_9027   numeric(18,2),
    valor_max_bi_9027   numeric(18,2),
    valor_por_dia_9027  numeric(18,2),
    creado_por_9027     varchar,
    fecha_cre_9027      timestamp,
    modifi_por_9027     varchar,
    fecha_mod_9027      timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9027a (
    compania_9027a     varchar,
    estacion_9027a     varchar,
    loteria_9027a      varchar,
    vmax_defecto_9027a numeric(18,2),
    creado_por_9027a   varchar,
    fecha_cre_9027a    timestamp,
    modifi_por_9027a   varchar,
    fecha_mod_9027a    timestamp
);

create table reg9028a (
    compania_9028a       varchar,
    grupo_c_numero_9028a varchar,
    loteria_9028a        varchar,
    num_01_9028a         integer,
    fecha_ini_9028a      varchar,
    fecha_fin_9028a      varchar,
    cant_max_quini_9028a numeric(18,4)
);

create table reg9028b (
    compania_9028b       varchar,
    grupo_c_numero_9028b varchar,
    loteria_9028b        varchar,
    num_01_9028b         integer,
    num_02_9028b         integer,
    fecha_ini_9028b      varchar,
    fecha_fin_9028b      varchar,
    valor_max_9028b      numeric(18,2)
);

create table reg9028c (
    compania_9028c       varchar,
    grupo_c_numero_9028c varchar,
    loteria_9028c        varchar,
    num_01_9028c         integer,
    num_02_9028c         integer,
    num_03_9028c         integer,
    fecha_ini_9028c      varchar,
    fecha_fin_9028c      varchar,
    valor_max_9028c      numeric(18,2)
);

create table reg9028d (
    compania_9028d       varchar,
    grupo_c_numero_9028d varchar,
    loteria_9028d        varchar,
    num_01_9028d         integer,
    num_02_9028d         integer,
    num_03_9028d         integer,
    fecha_ini_9028d      timestamp,
    fecha_fin_9028d      varchar,
    valor_max_9028d      numeric(18,2)
);

create table reg9028e (
    compania_9028e       varchar,
    grupo_c_numero_9028e varchar,
    loteria_9028e        varchar,
    num_01_9028e         integer,
    num_02_9028e         integer,
    num_03_9028e         integer,
    fecha_ini_9028e      timestamp,
    fecha_fin_9028e      varchar,
    valor_max_9028e      numeric(18,2)
);

create table reg9028f (
    compania_9028f       varchar,
    grupo_c_numero_9028f varchar,
    loteria_9028f        varchar,
    num_01_9028f         integer,
    num_02_9028f         integer,
    fecha_ini_9028f      timestamp,
    fecha_fin_9028f      varchar,
    valor_max_9028f      numeric(18,2)
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9029 (
    compania_9029   varchar,
    estacion_9029   varchar,
    dia_9029        integer,
    hora_9029       varchar,
    creado_por_9029 varchar,
    fecha_cre_9029  timestamp,
    modifi_por_9029 varchar,
    fecha_mod_9029  timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9031 (
    compania_9031   varchar,
    estacion_9031   varchar,
    dia_9031        integer,
    hora_9031       varchar,
    creado_por_9031 varchar,
    fecha_cre_9031  timestamp,
    modifi_por_9031 varchar,
    fecha_mod_9031  timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9033 (
    compania_9033   varchar,
    estacion_9033   varchar,
    dia_9033        integer,
    intervalo_9033  varchar,
    creado_por_9033 varchar,
    fecha_cre_9033  timestamp,
    modifi_por_9033 varchar,
    fecha_mod_9033  timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9035 (
    compania_9035   varchar,
    estacion_9035   varchar,
    dia_9035        integer,
    intervalo_9035  varchar,
    creado_por_9035 varchar,
    fecha_cre_9035  timestamp,
    modifi_por_9035 varchar,
    fecha_mod_9035  timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9038a (
    compania_9038a                    varchar,
    estacion_9038a                    varchar,
    fecha_fin_9038a                   timestamp,
    fecha_ini_9038a                   timestamp,
    v_q_9038a                         numeric(18,2),
    v_p_9038a                         numeric(18,2),
    v_t_9038a                         numeric(18,2),
    v_td_9038a                        numeric(18,2),
    v_p3c_9038a                       numeric(18,2),
    v_p3d_9038a                       numeric(18,2),
    v_p4c_9038a                       numeric(18,2),
    v_p4d_9038a                       numeric(18,2),
    v_cd_9038a                        numeric(18,2),
    v_pd_9038a                        numeric(18,2),
    v_l4_9038a                        numeric(18,2),
    v_l5_9038a                        numeric(18,2),
    v_l6_9038a                        numeric(18,2),
    v_l7_9038a                        numeric(18,2),
    v_l8_9038a                        numeric(18,2),
    v_s6_9038a                        numeric(18,2),
    v_cc_9038a                        numeric(18,2),
    v_jp_9038a                        numeric(18,2),
    v_q_e_9038a                       numeric(18,2),
    v_p_e_9038a                       numeric(18,2),
    v_pd_e_9038a                      numeric(18,2),
    v_t_e_9038a                       numeric(18,2),
    v_td_e_9038a                      numeric(18,2),
    v_b_e_9038a                       numeric(18,2),
    v_s_e_9038a                       numeric(18,2),
    v_bm_9038a                        numeric(18,2),
    v_bc_9038a                        numeric(18,2),
    v_bi_9038a                        numeric(18,2),
    v_qr_9038a                        numeric(18,2),
    v_sp_9038a                        numeric(18,2),
    v_p1_9038a                        numeric(18,2),
    v_p2_9038a                        numeric(18,2),
    v_p3_9038a                        numeric(18,2),
    v_dc_9038a                        numeric(18,2),
    c_q_9038a                         numeric(18,4),
    c_p_9038a                         numeric(18,4),
    c_t_9038a                         numeric(18,4),
    c_td_9038a                        numeric(18,4),
    c_p3c_9038a                       numeric(18,4),
    c_p3d_9038a                       numeric(18,4),
    c_p4c_9038a                       numeric(18,4),
    c_p4d_9038a                       numeric(18,4),
    c_cd_9038a                        numeric(18,4),
    c_pd_9038a                        numeric(18,4),
    c_l4_9038a                        numeric(18,4),
    c_l5_9038a                        numeric(18,4),
    c_l6_9038a                        numeric(18,4),
    c_l7_9038a                        numeric(18,4),
    c_l8_9038a                        numeric(18,4),
    c_s6_9038a                        numeric(18,4),
    c_cc_9038a                        numeric(18,4),
    c_jp_9038a                        numeric(18,4),
    c_q_e_9038a                       numeric(18,4),
    c_p_e_9038a                       numeric(18,4),
    c_pd_e_9038a                      numeric(18,4),
    c_t_e_9038a                       numeric(18,4),
    c_td_e_9038a                      numeric(18,4),
    c_b_e_9038a                       numeric(18,4),
    c_s_e_9038a                       numeric(18,4),
    c_bm_9038a                        numeric(18,4),
    c_bc_9038a                        numeric(18,4),
    c_bi_9038a                        numeric(18,4),
    c_qr_9038a                        numeric(18,4),
    c_sp_9038a                        numeric(18,4),
    c_p1_9038a                        numeric(18,4),
    c_p2_9038a                        numeric(18,4),
    c_p3_9038a                        numeric(18,4),
    c_dc_9038a                        numeric(18,4),
    pc_q_9038a                        numeric(18,4),
    pc_p_9038a                        numeric(18,4),
    pc_t_9038a                        numeric(18,4),
    pc_td_9038a                       numeric(18,4),
    pc_p3c_9038a                      numeric(18,4),
    pc_p3d_9038a                      numeric(18,4),
    pc_p4c_9038a                      numeric(18,4),
    pc_p4d_9038a                      numeric(18,4),
    pc_cd_9038a                       numeric(18,4),
    pc_pd_9038a                       numeric(18,4),
    pc_l4_9038a                       numeric(18,4),
    pc_l5_9038a                       numeric(18,4),
    pc_l6_9038a                       numeric(18,4),
    pc_l7_9038a                       numeric(18,4),
    pc_l8_9038a                       numeric(18,4),
    pc_s6_9038a                       numeric(18,4),
    pc_cc_9038a                       numeric(18,4),
    pc_jp_9038a                       numeric(18,4),
    pc_q_e_9038a                      numeric(18,4),
    pc_p_e_9038a                      numeric(18,4),
    pc_pd_e_9038a                     numeric(18,4),
    pc_t_e_9038a                      numeric(18,4),
    pc_td_e_9038a                     numeric(18,4),
    pc_b_e_9038a                      numeric(18,4),
    pc_s_e_9038a                      numeric(18,4),
    pc_bm_9038a                       numeric(18,4),
    pc_bc_9038a                       numeric(18,4),
    pc_bi_9038a                       numeric(18,4),
    pc_qr_9038a                       numeric(18,4),
    pc_sp_9038a                       numeric(18,4),
    pc_p1_9038a                       numeric(18,4),
    pc_p2_9038a                       numeric(18,4),
    pc_p3_9038a                       numeric(18,4),
    pc_dc_9038a                       numeric(18,4),
    ventas_9038a                      numeric(18,2),
    anulacion_9038a                   numeric(18,2),
    venta_previas_9038a               numeric(18,2),
    venta_gratis_9038a                numeric(18,2),
    pago_9038a                        numeric(18,2),
    pago_deposi_9038a                 numeric(18,2),
    deposi_9038a                      numeric(18,2),
    recarga_9038a                     numeric(18,2),
    boleto_9038a                      numeric(18,2),
    tel_ps_9038a                      numeric(18,4),
    electricidad_9038a                numeric(18,2),
    agua_9038a                        numeric(18,2),
    cable_9038a                       numeric(18,2),
    seguro_9038a                      numeric(18,2),
    ajuste_ingreso_9038a              numeric(18,2),
    ajuste_gasto_9038a                numeric(18,2),
    cant_ventas_9038a                 integer,
    cant_anula_9038a                  integer,
    cant_venta_previas_9038a          integer,
    cant_venta_gratis_9038a           integer,
    cant_pago_9038a                   integer,
    cant_pago_deposi_9038a            integer,
    cant_deposi_9038a                 integer,
    cant_recarga_9038a                integer,
    cant_boleto_9038a                 integer,
    cant_tel_ps_9038a                 integer,
    cant_electricidad_9038a           integer,
    cant_agua_9038a                   integer,
    cant_cable_9038a                  integer,
    cant_seguro_9038a                 integer,
    comision_ventas_9038a             numeric(18,2),
    comision_pago_9038a               numeric(18,2),
    comision_recarga_9038a            numeric(18,2),
    comision_boleto_9038a             numeric(18,2),
    comision_tel_ps_9038a             numeric(18,2),
    comision_electricidad_9038a       numeric(18,2),
    comision_agua_9038a               numeric(18,2),
    comision_cable_9038a              numeric(18,2),
    comision_seguro_9038a             numeric(18,2),
    imp_sobre_comi_venta_9038a        numeric(18,2),
    imp_sobre_comi_pago_9038a         numeric(18,2),
    imp_sobre_comi_recarga_9038a      numeric(18,2),
    imp_sobre_comi_boleto_9038a       numeric(18,2),
    imp_sobre_comi_tel_ps_9038a       numeric(18,2),
    imp_sobre_comi_electricidad_9038a numeric(18,2),
    imp_sobre_comi_agua_9038a         numeric(18,2),
    imp_sobre_comi_cable_9038a        numeric(18,2),
    imp_sobre_comi_seguro_9038a       numeric(18,2),
    responsable_9038a                 varchar,
    deposi_banco_9038a                numeric(18,2),
    valor_a_pagar_9038a               numeric(18,2),
    valor_gano_9038a                  numeric(18,2),
    cant_gano_9038a                   integer,
    retiro_ante_9038a                 numeric(18,2),
    creado_por_9038a                  varchar,
    fecha_cre_9038a                   timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9038b (
    compania_9038b                    varchar,
    estacion_9038b                    varchar,
    fecha_fin_9038b                   timestamp,
    fecha_ini_9038b                   timestamp,
    v_q_9038b                         numeric(18,2),
    v_p_9038b                         numeric(18,2),
    v_t_9038b                         numeric(18,2),
    v_td_9038b                        numeric(18,2),
    v_p3c_9038b                       numeric(18,2),
    v_p3d_9038b                       numeric(18,2),
    v_p4c_9038b                       numeric(18,2),
    v_p4d_9038b                       numeric(18,2),
    v_cd_9038b                        numeric(18,2),
    v_pd_9038b                        numeric(18,2),
    v_l4_9038b                        numeric(18,2),
    v_l5_9038b                        numeric(18,2),
    v_l6_9038b                        numeric(18,2),
    v_l7_9038b                        numeric(18,2),
    v_l8_9038b                        numeric(18,2),
    v_s6_9038b                        numeric(18,2),
    v_cc_9038b                        numeric(18,2),
    v_jp_9038b                        numeric(18,2),
    v_q_e_9038b                       numeric(18,2),
    v_p_e_9038b                       numeric(18,2),
    v_pd_e_9038b                      numeric(18,2),
    v_t_e_9038b                       numeric(18,2),
    v_td_e_9038b                      numeric(18,2),
    v_b_e_9038b                       numeric(18,2),
    v_s_e_9038b                       numeric(18,2),
    v_bm_9038b                        numeric(18,2),
    v_bc_9038b                        numeric(18,2),
    v_bi_9038b                        numeric(18,2),
    v_qr_9038b                        numeric(18,2),
    v_sp_9038b                        numeric(18,2),
    v_p1_9038b                        numeric(18,2),
    v_p2_9038b                        numeric(18,2),
    v_p3_9038b                        numeric(18,2),
    v_dc_9038b                        numeric(18,2),
    c_q_9038b                         numeric(18,4),
    c_p_9038b                         numeric(18,4),
    c_t_9038b                         numeric(18,4),
    c_td_9038b                        numeric(18,4),
    c_p3c_9038b                       numeric(18,4),
    c_p3d_9038b                       numeric(18,4),
    c_p4c_9038b                       numeric(18,4),
    c_p4d_9038b                       numeric(18,4),
    c_cd_9038b                        numeric(18,4),
    c_pd_9038b                        numeric(18,4),
    c_l4_9038b                        numeric(18,4),
    c_l5_9038b                        numeric(18,4),
    c_l6_9038b                        numeric(18,4),
    c_l7_9038b                        numeric(18,4),
    c_l8_9038b                        numeric(18,4),
    c_s6_9038b                        numeric(18,4),
    c_cc_9038b                        numeric(18,4),
    c_jp_9038b                        numeric(18,4),
    c_q_e_9038b                       numeric(18,4),
    c_p_e_9038b                       numeric(18,4),
    c_pd_e_9038b                      numeric(18,4),
    c_t_e_9038b                       numeric(18,4),
    c_td_e_9038b                      numeric(18,4),
    c_b_e_9038b                       numeric(18,4),
    c_s_e_9038b                       numeric(18,4),
    c_bm_9038b                        numeric(18,4),
    c_bc_9038b                        numeric(18,4),
    c_bi_9038b                        numeric(18,4),
    c_qr_9038b                        numeric(18,4),
    c_sp_9038b                        numeric(18,4),
    c_p1_9038b                        numeric(18,4),
    c_p2_9038b                        numeric(18,4),
    c_p3_9038b                        numeric(18,4),
    c_dc_9038b                        numeric(18,4),
    pc_q_9038b                        numeric(18,4),
    pc_p_9038b                        numeric(18,4),
    pc_t_9038b                        numeric(18,4),
    pc_td_9038b                       numeric(18,4),
    pc_p3c_9038b                      numeric(18,4),
    pc_p3d_9038b                      numeric(18,4),
    pc_p4c_9038b                      numeric(18,4),
    pc_p4d_9038b                      numeric(18,4),
    pc_cd_9038b                       numeric(18,4),
    pc_pd_9038b                       numeric(18,4),
    pc_l4_9038b                       numeric(18,4),
    pc_l5_9038b                       numeric(18,4),
    pc_l6_9038b                       numeric(18,4),
    pc_l7_9038b                       numeric(18,4),
    pc_l8_9038b                       numeric(18,4),
    pc_s6_9038b                       numeric(18,4),
    pc_cc_9038b                       numeric(18,4),
    pc_jp_9038b                       numeric(18,4),
    pc_q_e_9038b                      numeric(18,4),
    pc_p_e_9038b                      numeric(18,4),
    pc_pd_e_9038b                     numeric(18,4),
    pc_t_e_9038b                      numeric(18,4),
    pc_td_e_9038b                     numeric(18,4),
    pc_b_e_9038b                      numeric(18,4),
    pc_s_e_9038b                      numeric(18,4),
    pc_bm_9038b                       numeric(18,4),
    pc_bc_9038b                       numeric(18,4),
    pc_bi_9038b                       numeric(18,4),
    pc_qr_9038b                       numeric(18,4),
    pc_sp_9038b                       numeric(18,4),
    pc_p1_9038b                       numeric(18,4),
    pc_p2_9038b                       numeric(18,4),
    pc_p3_9038b                       numeric(18,4),
    pc_dc_9038b                       numeric(18,4),
    ventas_9038b                      numeric(18,2),
    anulacion_9038b                   numeric(18,2),
    venta_previas_9038b               numeric(18,2),
    venta_gratis_9038b                numeric(18,2),
    pago_9038b                        numeric(18,2),
    pago_deposi_9038b                 numeric(18,2),
    deposi_9038b                      numeric(18,2),
    recarga_9038b                     numeric(18,2),
    boleto_9038b                      numeric(18,2),
    tel_ps_9038b                      numeric(18,4),
    electricidad_9038b                numeric(18,2),
    agua_9038b                        numeric(18,2),
    cable_9038b                       numeric(18,2),
    seguro_9038b                      numeric(18,2),
    ajuste_ingreso_9038b              numeric(18,2),
    ajuste_gasto_9038b                numeric(18,2),
    cant_ventas_9038b                 integer,
    cant_anula_9038b                  integer,
    cant_venta_previas_9038b          integer,
    cant_venta_gratis_9038b           integer,
    cant_pago_9038b                   integer,
    cant_pago_deposi_9038b            integer,
    cant_deposi_9038b                 integer,
    cant_recarga_9038b                integer,
    cant_boleto_9038b                 integer,
    cant_tel_ps_9038b                 integer,
    cant_electricidad_9038b           integer,
    cant_agua_9038b                   integer,
    cant_cable_9038b                  integer,
    cant_seguro_9038b                 integer,
    comision_ventas_9038b             numeric(18,2),
    comision_pago_9038b               numeric(18,2),
    comision_recarga_9038b            numeric(18,2),
    comision_boleto_9038b             numeric(18,2),
    comision_tel_ps_9038b             numeric(18,2),
    comision_electricidad_9038b       numeric(18,2),
    comision_agua_9038b               numeric(18,2),
    comision_cable_9038b              numeric(18,2),
    comision_seguro_9038b             numeric(18,2),
    imp_sobre_comi_venta_9038b        numeric(18,2),
    imp_sobre_comi_pago_9038b         numeric(18,2),
    imp_sobre_comi_recarga_9038b      numeric(18,2),
    imp_sobre_comi_boleto_9038b       numeric(18,2),
    imp_sobre_comi_tel_ps_9038b       numeric(18,2),
    imp_sobre_comi_electricidad_9038b numeric(18,2),
    imp_sobre_comi_agua_9038b         numeric(18,2),
    imp_sobre_comi_cable_9038b        numeric(18,2),
    imp_sobre_comi_seguro_9038b       numeric(18,2),
    responsable_9038b                 varchar,
    deposi_banco_9038b                numeric(18,2),
    saldo_ante_9038b                  numeric(18,2),
    valor_a_pagar_9038b               numeric(18,2),
    valor_gano_9038b                  numeric(18,2),
    cant_gano_9038b                   integer,
    retiro_ante_9038b                 numeric(18,2),
    creado_por_9038b                  varchar,
    fecha_cre_9038b                   timestamp
);

create table reg9051 (
    compania_9051      varchar,
    responsable_9051   varchar,
    sec_tra_9051       varchar,
    doc_tra_9051       varchar,
    fecha_9051         timestamp,
    tipo_doc_9051      varchar,
    viene_de_9051      varchar,
    serial_9051        varchar,
    serial_de_9051     varchar,
    tipo_concepto_9051 varchar,
    concepto_9051      varchar,
    conciliado_9051    varchar,
    auditado_9051      varchar,
    statu_9051         varchar,
    autorizado_9051    varchar,
    rechazado_9051     varchar,
    reversado_9051     varchar,
    d_o_c_9051         varchar,
    tipo_trans_9051    varchar,
    valor_deb_9051     numeric(18,2),
    valor_cre_9051     numeric(18,2),
    modifi_por_9051    varchar,
    fecha_mod_9051     timestamp
);
-- I9051 is retried with the next document number on an insert-duplicate error (CNL_DB.6.cs:1005, CNL_DB_01.2.cs:880/1037)
create unique index reg9051_insert_key on reg9051 (compania_9051, responsable_9051, sec_tra_9051, doc_tra_9051);

-- column order = the VALUES of its insert without a column list; see report
create table reg9051c (
    compania_9051c      varchar,
    responsable_9051c   varchar,
    sec_tra_9051c       varchar,
    doc_tra_9051c       varchar,
    tipo_concepto_9051c varchar,
    concepto_9051c      varchar
);

create table reg9201 (
    compania_9201       varchar,
    cliente_9201        varchar,
    nombre_9201         varchar,
    direccion_9201      varchar,
    telefono_9201       varchar,
    celular_9201        varchar,
    email_9201          varchar,
    pais_9201           varchar,
    grupo_9201          varchar,
    fecha_ing_9201      timestamp,
    fecha_nac_9201      timestamp,
    tipo_doc_9201       varchar,
    cedula_9201         varchar,
    statu_9201          varchar,
    rifero_9201         varchar,
    sexo_9201           varchar,
    esta_civil_9201     varchar,
    porce_venta_9201    numeric(18,4),
    observacion1_9201   varchar,
    observacion2_9201   varchar,
    observacion3_9201   varchar,
    observacion4_9201   varchar,
    exclusion_9201      varchar,
    exclu_fini_9201     timestamp,
    exclu_ffin_9201     timestamp,
    banco_9201          varchar,
    num_cuenta_9201     varchar,
    password_9201       varchar,
    bal_ante_corte_9201 numeric(18,2),
    balance_9201        numeric(18,2),
    creado_por_9201     varchar,
    fecha_cre_9201      timestamp,
    modifi_por_9201     varchar,
    fecha_mod_9201      timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9201b (
    compania_9201b   varchar,
    cliente_9201b    varchar,
    nc_9201b         integer,
    modifi_por_9201b varchar,
    fecha_mod_9201b  timestamp
);

create table reg9203 (
    compania_9203  varchar,
    tipo_msg_9203  varchar,
    descr_9203     varchar,
    prioridad_9203 varchar,
    grupo_msg_9203 varchar
);

create table reg9204 (
    compania_9204  varchar,
    grupo_msg_9204 varchar,
    descr_9204     varchar,
    prioridad_9204 varchar
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9209a (
    compania_9209a varchar,
    fecha_s_9209a  timestamp,
    fecha_l_9209a  timestamp,
    maquina_9209a  varchar
);

create table reg9223 (
    compania_9223          varchar,
    estacion_9223          varchar,
    sec_ps_9223            varchar,
    doc_ps_9223            varchar,
    fecha_9223             timestamp,
    tipo_doc_9223          varchar,
    statu_9223             varchar,
    proveedor_9223         varchar,
    contrato_9223          varchar,
    valor_9223             numeric(18,2),
    serial_9223            varchar,
    respuesta_9223         varchar,
    aceptacion_9223        varchar,
    respu_por_9223         varchar,
    fecha_respu_9223       timestamp,
    statu_prov_9223        varchar,
    serial_anula_prov_9223 varchar,
    creado_por_9223        varchar,
    fecha_cre_9223         timestamp,
    modifi_por_9223        varchar,
    fecha_mod_9223         timestamp,
    telefono_9223          varchar
);
-- IR9223 is retried with the next document number on an insert-duplicate error (CNL_DB.5.cs:1094, CNL_DB.6.cs:214, CNL_DB.15.cs:620)
create unique index reg9223_insert_key on reg9223 (compania_9223, estacion_9223, sec_ps_9223, doc_ps_9223);

create table reg9224a (
    compania_9224a               varchar,
    proveedor_9224a              varchar,
    descr_9224a                  varchar,
    orden_9224a                  integer,
    secuencia_9224a              varchar,
    tipo_doc_9224a               varchar,
    usuario_9224a                varchar,
    passwd_9224a                 varchar,
    key_api_9224a                varchar,
    api_account_9224a            varchar,
    valor_min_9224a              numeric(18,2),
    valor_max_9224a              numeric(18,2),
    seg_x_intervalo_9224a        integer,
    cant_intento_9224a           integer,
    ip_9224a                     varchar,
    port_9224a                   integer,
    cmd_pedir_9224a              varchar,
    cmd_confirmar_9224a          varchar,
    cmd_anular_9224a             varchar,
    cmd_balance_9224a            varchar,
    cmd_consultar_9224a          varchar,
    cmd_bcontrato_9224a          varchar,
    cmd_exitoso_9224a            varchar,
    cmd_paquetico_pedir_9224a    varchar,
    cmd_paquetico_consulta_9224a varchar,
    carrier_id_9224a             varchar,
    contrato_fijo_9224a          varchar,
    trabaja_en_9224a             varchar,
    cant_num_9224a               integer,
    ip_2_9224a                   varchar,
    port_2_9224a                 integer,
    cargo_estacion_9224a         varchar,
    cargo_tipo_doc_9224a         varchar,
    tipo_comision_9224a          varchar,
    prov_servicio_9224a          varchar,
    cant_dig_serial_9224a        integer,
    url_1_9224a                  varchar,
    url_2_9224a                  varchar,
    url_3_9224a                  varchar,
    url_4_9224a                  varchar,
    statu_9224a                  varchar,
    modifi_por_9224a             varchar,
    fecha_mod_9224a              timestamp,
    servicio_9224a               varchar,
    comentario_9224a             varchar
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9224q (
    compania_9224q   varchar,
    proveedor_9224q  varchar,
    paquetico_9224q  varchar,
    descr_9224q      varchar,
    statu_9224q      varchar,
    valor_9224q      numeric(18,2),
    moneda_9224q     varchar,
    creado_por_9224q varchar,
    fecha_cre_9224q  timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9224s (
    compania_9224s      varchar,
    tipo_9224s          varchar,
    raffleid_9224s      bigint,
    raffledate_9224s    timestamp,
    rafflename_9224s    varchar,
    fractionprice_9224s numeric(18,4),
    ticketprice_9224s   numeric(18,4),
    stopsales_9224s     timestamp,
    createdate_9224s    timestamp,
    allocation_9224s    bigint,
    creado_por_9224s    varchar,
    fecha_cre_9224s     timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9224sa (
    compania_9224sa      varchar,
    tipo_9224sa          varchar,
    ticketnumber_9224sa  varchar,
    fractionfrom_9224sa  bigint,
    fractionto_9224sa    bigint,
    controlnumber_9224sa varchar,
    idnumber_9224sa      varchar,
    serial_9224sa        varchar,
    consorcio_9224sa     varchar,
    fecha_9224sa         timestamp
);

create table reg9227 (
    compania_9227     varchar,
    estacion_9227     varchar,
    sec_pl_9227       varchar,
    doc_pl_9227       varchar,
    fecha_9227        timestamp,
    tipo_doc_9227     varchar,
    statu_9227        varchar,
    cliente_9227      varchar,
    aseguradora_9227  varchar,
    plan_9227         varchar,
    poliza_9227       varchar,
    poliza_ante_9227  varchar,
    impuesto_9227     numeric(18,4),
    valor_9227        numeric(18,2),
    com_fis_9227      varchar,
    rnc_9227          varchar,
    serial_9227       varchar,
    afiliacion_9227   varchar,
    terminal_id_9227  varchar,
    stan_9227         integer,
    respuesta_9227    varchar,
    aceptacion_9227   varchar,
    respu_por_9227    varchar,
    fecha_respu_9227  timestamp,
    nombre_aut1_9227  varchar,
    nombre_aut2_9227  varchar,
    nombre_aut3_9227  varchar,
    fecha_nac1_9227   timestamp,
    fecha_nac2_9227   timestamp,
    fecha_nac3_9227   timestamp,
    tipo_9227         varchar,
    marca_9227        varchar,
    modelo_9227       varchar,
    ano_9227          integer,
    chasis_9227       varchar,
    registro_9227     varchar,
    color_9227        varchar,
    pasajeros_9227    integer,
    cilindros_9227    integer,
    toneladas_9227    integer,
    uso_9227          varchar,
    vigencia_ini_9227 timestamp,
    vigencia_fin_9227 timestamp,
    comentario_9227   varchar,
    creado_por_9227   varchar,
    fecha_cre_9227    timestamp,
    modifi_por_9227   varchar,
    fecha_mod_9227    timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9227d (
    compania_9227d   varchar,
    marca_9227d      varchar,
    descr_9227d      varchar,
    statu_9227d      varchar,
    creado_por_9227d varchar,
    fecha_cre_9227d  timestamp,
    modifi_por_9227d varchar,
    fecha_mod_9227d  timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9227e (
    compania_9227e   varchar,
    modelo_9227e     varchar,
    descr_9227e      varchar,
    marca_9227e      varchar,
    statu_9227e      varchar,
    tipo_9227e       varchar,
    categoria_9227e  varchar,
    creado_por_9227e varchar,
    fecha_cre_9227e  timestamp,
    modifi_por_9227e varchar,
    fecha_mod_9227e  timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9227f (
    compania_9227f   varchar,
    tipo_9227f       varchar,
    descr_9227f      varchar,
    statu_9227f      varchar,
    creado_por_9227f varchar,
    fecha_cre_9227f  timestamp,
    modifi_por_9227f varchar,
    fecha_mod_9227f  timestamp
);

create table reg9227g (
    compania_9227g    varchar,
    aseguradora_9227g varchar,
    plan_9227g        varchar,
    descr_9227g       varchar,
    tarifa_9227g      numeric(18,2)
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9227h (
    compania_9227h   varchar,
    categoria_9227h  varchar,
    descr_9227h      varchar,
    fianza_9227h     numeric(18,2),
    statu_9227h      varchar,
    creado_por_9227h varchar,
    fecha_cre_9227h  timestamp,
    modifi_por_9227h varchar,
    fecha_mod_9227h  timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9227i (
    compania_9227i   varchar,
    categoria_9227i  varchar,
    plan_9227i       varchar,
    tarifa_9227i     numeric(18,2),
    statu_9227i      varchar,
    cod_en_asg_9227i varchar,
    creado_por_9227i varchar,
    fecha_cre_9227i  timestamp,
    modifi_por_9227i varchar,
    fecha_mod_9227i  timestamp
);

create table reg9227j (
    compania_9227j varchar,
    descr_9227j    varchar,
    compania_9727j varchar,
    producto_9727j varchar,
    statu_9727j    varchar
);

create table reg9227k (
    compania_9227k   varchar,
    producto_9727k   varchar,
    plan_9727k       varchar,
    tarifa_9727k     numeric(18,2),
    compania_9727k   varchar,
    statu_9727k      varchar,
    cod_en_asg_9727k varchar
);

create table reg9227m (
    compania_9227m varchar,
    color_9227m    varchar,
    descr_9227m    varchar,
    statu_9227m    varchar
);

create table reg9500 (
    compania_9500 varchar,
    fecha_9500    timestamp
);

create table reg9500a (
    compania_9500a varchar,
    hora_i_9500a   varchar,
    hora_f_9500a   varchar,
    dia_9500a      integer
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9500b (
    compania_9500b   varchar,
    gen_serial_9500b varchar,
    contador_9500b   integer
);

-- column order = the VALUES of its insert without a column list; see report
create table reg9501b (
    compania_9501b   varchar,
    teminal_id_9501b varchar,
    stan_max_9501b   integer,
    stan_cont_9501b  integer
);

create table reg9501c (
    compania_9501c   varchar,
    teminal_id_9501c varchar,
    stan_9501c       varchar,
    fecha_9501c      timestamp
);

create table reg9601 (
    compania_9601    varchar,
    correo_para_9601 varchar,
    activo           varchar
);

create table reg9601a (
    compania_9601a varchar,
    loteria_9601a  varchar,
    fecha_enviado  timestamp
);

create table reg_lock (
    compania_lock varchar,
    contador_lock integer
);

-- column order = the VALUES of its insert without a column list; see report
create table reg_r001 (
    compania_r001   varchar,
    usuario_r001    varchar,
    fecha_ini_r001  timestamp,
    fecha_fin_r001  timestamp,
    query_r001      varchar,
    creado_por_r001 varchar,
    fecha_cre_r001  timestamp
);

-- column order = the VALUES of its insert without a column list; see report
create table reg_r001a (
    compania_r001a      varchar,
    maquina_r001a       varchar,
    fecha_r001a         varchar,
    loteria_r001a       varchar,
    estacion_r001a      varchar,
    cant_ticket_r001a   numeric(18,4),
    valot_ticket_r001a  numeric(18,4),
    valor_ganaron_r001a numeric(18,2),
    beneficio_r001a     numeric(18,4)
);

-- column order = the VALUES of its insert without a column list; see report
create table reg_r001d (
    compania_r001d      varchar,
    maquina_r001d       varchar,
    fecha_r001d         varchar,
    estacion_r001d      varchar,
    cant_ticket_r001d   numeric(18,4),
    valot_ticket_r001d  numeric(18,4),
    valor_ganaron_r001d numeric(18,2),
    beneficio_r001d     numeric(18,4)
);

-- column order = the VALUES of its insert without a column list; see report
create table reg_r004 (
    compania_r004   varchar,
    usuario_r004    varchar,
    fecha_ini_r004  timestamp,
    fecha_fin_r004  timestamp,
    query_r004      varchar,
    creado_por_r004 varchar,
    registro_r004   varchar
);

-- a view in the original (reg_V prefix); kept as a plain table with the columns the SQL uses
create table reg_vestxrep (
    compania_esp    varchar,
    responsable_esp varchar,
    estacion_esp    varchar
);

-- a view in the original (reg_V prefix); kept as a plain table with the columns the SQL uses
create table reg_vrbalact (
    compania_9051    varchar,
    responsable_9051 varchar,
    rbalact          numeric(18,2)
);

-- ================================================================================================
-- Globals read through the LGlobales_NNGN procedures (the NNGN columns); no SQL names their table, so they are named reg<NN>gn
-- ================================================================================================

create table reg00gn (
    compania_00gn                varchar,
    max_pago_tss_00gn            integer,
    max_linea_x_ticket_00gn      integer,
    max_linea_gene_comb_00gn     integer,
    graba_bitacora_00gn          varchar,
    graba_transaccional_00gn     varchar,
    if_conecta_hacienda_00gn     varchar,
    if_v_conf_hacienda_00gn      varchar,
    sever_00gn                   varchar,
    datebase_00gn                varchar,
    if_deposita_ticket_00gn      varchar,
    ident_prog_00gn              varchar,
    min_recarga_00gn             numeric(18,2),
    max_recarga_00gn             numeric(18,2),
    max_recarga_xdia_00gn        numeric(18,2),
    max_gastos_sin_apro_00gn     integer,
    usa_cuadre_dia_act_00gn      varchar,
    tiempo_agencia_pasarela_00gn integer,
    grupo_lot_no_vlocal_00gn     varchar
);

create table reg01gn (
    compania_01gn         varchar,
    consorcio_a_01gn      varchar,
    descr_01gn            varchar,
    gbanca_a_01gn         integer,
    estacion_a_01gn       varchar,
    sec_ticket_01gn       varchar,
    sec_pago_01gn         varchar,
    max_apago_seg_01gn    integer,
    grupo_c_numero_01gn   varchar,
    necesita_de_01gn      varchar,
    aprobar_p_url_01gn    varchar,
    consorcio_alla_01gn   varchar,
    usuario_a_01gn        varchar,
    password_a_01gn       varchar,
    key_a_01gn            varchar,
    cert_file_name_01gn   varchar,
    tiene_num_gana_a_01gn varchar,
    c_aprobar_ip_01gn     varchar,
    c_aprobar_puerto_01gn integer,
    c_aprobar_url_01gn    varchar
);

create table reg02gn (
    compania_02gn      varchar,
    inicio_serial_02gn varchar,
    consorcio_a_02gn   varchar
);

create table reg03gn (
    compania_03gn varchar,
    descr_03gn    varchar
);

create table reg04gn (
    compania_04gn varchar,
    grupo_04gn    varchar
);

create table reg05gn (
    compania_05gn  varchar,
    grupo_lot_05gn varchar,
    jugada_05gn    varchar,
    codigo_05gn    varchar
);

create table reg06gn (
    compania_06gn    varchar,
    hora_inicio_06gn varchar,
    hora_cierre_06gn varchar
);

create table reg07gn (
    compania_07gn  varchar,
    grupo_lot_07gn varchar,
    jugada_07gn    varchar
);

create table reg08gn (
    compania_08gn        varchar,
    no_puede_anulat_08gn varchar
);

create table reg13gn (
    compania_13gn   varchar,
    grupo_h_13gn    varchar,
    jugada_qjm_13gn varchar,
    jugada_h_13gn   varchar
);

create table reg15gn (
    compania_15gn     varchar,
    consorcio_15gn    varchar,
    grupo_lot_15gn    varchar,
    sec_pago_15gn     varchar,
    por_comision_15gn numeric(18,4)
);

create table reg17gn (
    compania_17gn                 varchar,
    sec_rec_bal_17gn              varchar,
    sec_ret_efec_17gn             varchar,
    sec_tck_web_17gn              varchar,
    sec_tck_local_17gn            varchar,
    sec_tras_mont_gano_17gn       varchar,
    sec_ps_local_17gn             varchar,
    sec_at_local_17gn             varchar,
    sec_apro_17gn                 varchar,
    sec_rechazo_17gn              varchar,
    sec_reversa_17gn              varchar,
    sec_reci_cuadre_est_resp_17gn varchar,
    sec_entre_cuadre_resp_17gn    varchar,
    sec_reci_cuadre_resp_17gn     varchar,
    sec_reci_efe_est_resp_17gn    varchar,
    sec_reci_efe_resp_est_17gn    varchar,
    sec_reci_efe_resp_resp_17gn   varchar,
    sec_entre_efe_est_resp_17gn   varchar,
    sec_entre_efe_resp_est_17gn   varchar,
    sec_entre_efe_resp_resp_17gn  varchar,
    para_uso_de_resp_17gn         varchar,
    grupo_gasto_17gn              varchar
);

create table reg19gn (
    compania_19gn    varchar,
    consorcio_e_19gn varchar,
    consorcio_l_19gn varchar,
    consorcio_s_19gn varchar
);

-- ================================================================================================
-- Tables named only by the columns the code reads from procedure results (<name>_<code> -> reg<code>)
-- ================================================================================================

create table reg0023 (
    compania_0023 varchar,
    statu_0023    varchar
);

create table reg0201b (
    compania_0201b varchar,
    ufecha_0201b   timestamp
);

create table reg9005m (
    compania_9005m varchar,
    fecha_9005m    timestamp,
    tipo_msg_9005m varchar,
    descr_9005m    varchar
);

create table reg9005p (
    compania_9005p    varchar,
    hora_inicio_9005p varchar,
    hora_cierre_9005p varchar
);

create table reg9005t (
    compania_9005t varchar,
    serial_9005t   varchar,
    fecha_9005t    timestamp
);

create table reg9007d (
    compania_9007d  varchar,
    judada_9007d    varchar,
    grupo_imp_9007d varchar
);

create table reg9007f (
    compania_9007f varchar,
    grupo_9007f    varchar,
    fecha_9007f    timestamp,
    descr_9007f    varchar
);

create table reg9007h (
    compania_9007h varchar,
    hora_ini_9007h varchar,
    hora_fin_9007h varchar
);

create table reg9008a (
    compania_9008a     varchar,
    statu_9008a        varchar,
    valor_jugada_9008a numeric(18,2),
    apuestas_9008a     varchar
);

create table reg9008b (
    compania_9008b     varchar,
    grupo_9008b        varchar,
    statu_9008b        varchar,
    valor_jugada_9008b numeric(18,2),
    apuestas_9008b     varchar,
    paga_01n_9008b     numeric(18,2),
    paga_02n_9008b     numeric(18,2),
    paga_03n_9008b     numeric(18,2),
    paga_04n_9008b     numeric(18,2),
    paga_05n_9008b     numeric(18,2),
    paga_06n_9008b     numeric(18,2),
    paga_07n_9008b     numeric(18,2),
    paga_08n_9008b     numeric(18,2)
);

create table reg9008d (
    compania_9008d     varchar,
    statu_9008d        varchar,
    valor_jugada_9008d numeric(18,2),
    apuestas_9008d     varchar
);

create table reg9008e (
    compania_9008e         varchar,
    grupo_9008e            varchar,
    statu_9008e            varchar,
    acumulado_ini_9008e    numeric(18,2),
    porci_para_acu_9008e   numeric(18,4),
    porci_05n_9008e        numeric(18,4),
    porci_04n_9008e        numeric(18,4),
    porci_03n_9008e        numeric(18,4),
    porci_02n_9008e        numeric(18,4),
    porci_01n_9008e        numeric(18,4),
    acumulado_act_9008e    numeric(18,2),
    venta_sorteo_ant_9008e numeric(18,2)
);

create table reg9008f (
    compania_9008f            varchar,
    grupo_9008f               varchar,
    statu_9008f               varchar,
    acumulado_ini_9008f       numeric(18,2),
    porci_para_acu_qui_9008f  numeric(18,4),
    porci_para_acu_pal_9008f  numeric(18,4),
    porci_para_acu_tri_9008f  numeric(18,4),
    porci_para_acu_td_9008f   numeric(18,4),
    porci_para_acu_p3c_9008f  numeric(18,4),
    porci_para_acu_p3d_9008f  numeric(18,4),
    porci_para_acu_cd_9008f   numeric(18,4),
    porci_para_acu_pd_9008f   numeric(18,4),
    porci_para_acu_jp_9008f   numeric(18,4),
    porci_para_acu_q_e_9008f  numeric(18,4),
    porci_para_acu_p_e_9008f  numeric(18,4),
    porci_para_acu_pd_e_9008f numeric(18,4),
    porci_para_acu_t_e_9008f  numeric(18,4),
    porci_para_acu_td_e_9008f numeric(18,4),
    porci_para_acu_b_e_9008f  numeric(18,4),
    porci_para_acu_s_e_9008f  numeric(18,4),
    porci_05n_9008f           numeric(18,4),
    porci_04n_9008f           numeric(18,4),
    porci_03n_9008f           numeric(18,4),
    porci_02n_9008f           numeric(18,4),
    porci_01n_9008f           numeric(18,4),
    acumulado_act_9008f       numeric(18,2),
    venta_sorteo_ant_9008f    numeric(18,2),
    venta_ant_qui_9008f       numeric(18,2),
    venta_ant_pal_9008f       numeric(18,2),
    venta_ant_tri_9008f       numeric(18,2),
    venta_ant_td_9008f        numeric(18,2),
    venta_ant_p3c_9008f       numeric(18,2),
    venta_ant_p3d_9008f       numeric(18,2),
    venta_ant_cd_9008f        numeric(18,2),
    venta_ant_pd_9008f        numeric(18,2),
    venta_ant_jp_9008f        numeric(18,2),
    venta_ant_q_e_9008f       numeric(18,2),
    venta_ant_p_e_9008f       numeric(18,2),
    venta_ant_pd_e_9008f      numeric(18,2),
    venta_ant_t_e_9008f       numeric(18,2),
    venta_ant_td_e_9008f      numeric(18,2),
    venta_ant_b_e_9008f       numeric(18,2),
    venta_ant_s_e_9008f       numeric(18,2),
    porci_para_acu_bm_9008f   varchar,
    porci_para_acu_bc_9008f   varchar,
    porci_para_acu_bi_9008f   varchar,
    venta_ant_bm_9008f        varchar,
    venta_ant_bc_9008f        varchar,
    venta_ant_bi_9008f        varchar
);

create table reg9008k (
    compania_9008k varchar,
    premio_9008k   varchar,
    statu_9008k    varchar,
    precio_9008k   numeric(18,2),
    paga_9008k     numeric(18,2)
);

create table reg9008m (
    compania_9008m        varchar,
    statu_9008m           varchar,
    precio_quini_9008m    numeric(18,2),
    paga_quini_1p_9008m   numeric(18,2),
    paga_quini_2p_9008m   numeric(18,2),
    paga_quini_3p_9008m   numeric(18,2),
    paga_quini_ap_9008m   numeric(18,2),
    paga_quini_ap_2_9008m numeric(18,2),
    paga_quini_ap_3_9008m numeric(18,2),
    precio_pale_9008m     numeric(18,2),
    paga_pale_12_9008m    numeric(18,2),
    paga_pale_13_9008m    numeric(18,2),
    paga_pale_23_9008m    numeric(18,2),
    paga_pale_1n_9008m    numeric(18,2),
    precio_pd_9008m       numeric(18,2),
    paga_pd_9008m         numeric(18,2),
    paga_pd_23_9008m      numeric(18,2),
    paga_pd_1n_9008m      numeric(18,2),
    precio_tri_9008m      numeric(18,2),
    paga_tri_9008m        numeric(18,2),
    paga_tri_2do_12_9008m numeric(18,2),
    paga_tri_2do_13_9008m numeric(18,2),
    paga_tri_2do_23_9008m numeric(18,2),
    paga_tri_1n_9008m     numeric(18,2),
    precio_td_9008m       numeric(18,2),
    paga_td_9008m         numeric(18,2),
    paga_td_2do_12_9008m  numeric(18,2),
    paga_td_2do_13_9008m  numeric(18,2),
    paga_td_2do_23_9008m  numeric(18,2),
    paga_td_1n_9008m      numeric(18,2),
    valor_jugada_e_9008m  numeric(18,2),
    paga_q_e_1n_9008m     numeric(18,2),
    paga_q_e_1n_e_9008m   numeric(18,2),
    paga_p_e_1n_9008m     numeric(18,2),
    paga_p_e_2n_9008m     numeric(18,2),
    paga_p_e_1n_e_9008m   numeric(18,2),
    paga_p_e_2n_e_9008m   numeric(18,2),
    paga_t_e_1n_9008m     numeric(18,2),
    paga_t_e_2n_9008m     numeric(18,2),
    paga_t_e_3n_9008m     numeric(18,2),
    paga_t_e_1n_e_9008m   numeric(18,2),
    paga_t_e_2n_e_9008m   numeric(18,2),
    paga_t_e_3n_e_9008m   numeric(18,2)
);

create table reg9009a (
    compania_9009a       varchar,
    activo_9009a         varchar,
    loteria_9009a        varchar,
    njugada_9009a        varchar,
    premio_9009a         varchar,
    ninicial_9009a       varchar,
    nfinal_9009a         varchar,
    tipo_cpi_9009a       varchar,
    apostado_9009a       varchar,
    ganado_9009a         varchar,
    query_especial_9009a varchar
);

create table reg9009b (
    compania_9009b      varchar,
    activo_9009b        varchar,
    valor_max_c01_9009b varchar
);

create table reg9009ba (
    compania_9009ba       varchar,
    njugada_9009ba        varchar,
    premio_9009ba         integer,
    ninicial_9009ba       integer,
    nfinal_9009ba         integer,
    tipo_cpi_9009ba       varchar,
    apostado_9009ba       numeric(18,2),
    ganado_9009ba         numeric(18,2),
    query_especial_9009ba varchar,
    grupo_9009ba          varchar
);

create table reg9010a (
    compania_9010a   varchar,
    estacion_9010a   varchar,
    sec_ticket_9010a varchar,
    doc_ticket_9010a varchar,
    motivo_9010a     varchar,
    comentario_9010a varchar,
    creado_por_9010a varchar,
    fecha_cre_9010a  timestamp
);

create table reg9011d (
    compania_9011d       varchar,
    numero_01_9011d      numeric(18,4),
    numero_02_9011d      numeric(18,4),
    numero_03_9011d      numeric(18,4),
    numero_04_9011d      numeric(18,4),
    numero_05_9011d      numeric(18,4),
    numero_06_9011d      numeric(18,4),
    numero_07_9011d      numeric(18,4),
    numero_08_9011d      numeric(18,4),
    numero_09_9011d      numeric(18,4),
    numero_10_9011d      numeric(18,4),
    numero_11_9011d      numeric(18,4),
    numero_12_9011d      numeric(18,4),
    numero_13_9011d      numeric(18,4),
    numero_14_9011d      numeric(18,4),
    numero_15_9011d      numeric(18,4),
    numero_16_9011d      numeric(18,4),
    numero_17_9011d      numeric(18,4),
    numero_18_9011d      numeric(18,4),
    numero_19_9011d      numeric(18,4),
    numero_20_9011d      numeric(18,4),
    numero_21_9011d      numeric(18,4),
    numero_22_9011d      numeric(18,4),
    numero_23_9011d      numeric(18,4),
    numero_24_9011d      numeric(18,4),
    numero_25_9011d      numeric(18,4),
    valor_9011d          numeric(18,2),
    loteria_9011d        varchar,
    clave_9011d          varchar,
    tipo_cpi_9011d       varchar,
    query_especial_9011d varchar
);

create table reg9011f (
    compania_9011f varchar,
    loteria_9011f  varchar
);

create table reg9011h (
    compania_9011h  varchar,
    numero_01_9011h integer,
    numero_02_9011h integer,
    numero_03_9011h integer,
    valor_9011h     numeric(18,2)
);

create table reg9011m (
    compania_9011m  varchar,
    numero_01_9011m integer,
    numero_02_9011m integer,
    numero_03_9011m integer
);

create table reg9013a (
    compania_9013a       varchar,
    statu_9013a          varchar,
    consorcio_a_9013a    varchar,
    gbanca_a_9013a       integer,
    estacion_a_9013a     varchar,
    sec_ticket_a_9013a   varchar,
    doc_ticket_a_9013a   varchar,
    serial_a_9013a       varchar,
    serial_anulado_9013a varchar,
    aurorizacion_9013a   varchar,
    num_carta_a_9013a    integer,
    num_serie_a_9013a    integer,
    fecha_juego_9013a    timestamp,
    n_sorteo_9013a       integer,
    descuento_9013a      numeric(18,2)
);

create table reg9013h (
    compania_9013h varchar,
    cvol_9013h     varchar
);

create table reg9013k (
    compania_9013k         varchar,
    serial_9013k           varchar,
    statu_9013k            varchar,
    serial_g_9013k         varchar,
    serial_c_9013k         varchar,
    valor_g_9013k          numeric(18,2),
    serial_anulado_l_9013k varchar,
    serial_anulado_g_9013k varchar,
    serial_anulado_c_9013k varchar,
    serial_pago_l_9013k    varchar,
    serial_pago_g_9013k    varchar,
    serial_pago_c_9013k    varchar,
    pago_isr_g_9013k       numeric(18,2)
);

create table reg9014d (
    compania_9014d       varchar,
    numero_01_9014d      numeric(18,4),
    numero_02_9014d      numeric(18,4),
    numero_03_9014d      numeric(18,4),
    numero_04_9014d      numeric(18,4),
    numero_05_9014d      numeric(18,4),
    numero_06_9014d      numeric(18,4),
    numero_07_9014d      numeric(18,4),
    numero_08_9014d      numeric(18,4),
    numero_09_9014d      numeric(18,4),
    numero_10_9014d      numeric(18,4),
    numero_11_9014d      numeric(18,4),
    numero_12_9014d      numeric(18,4),
    numero_13_9014d      numeric(18,4),
    numero_14_9014d      numeric(18,4),
    numero_15_9014d      numeric(18,4),
    numero_16_9014d      numeric(18,4),
    numero_17_9014d      numeric(18,4),
    numero_18_9014d      numeric(18,4),
    numero_19_9014d      numeric(18,4),
    numero_20_9014d      numeric(18,4),
    numero_21_9014d      numeric(18,4),
    numero_22_9014d      numeric(18,4),
    numero_23_9014d      numeric(18,4),
    numero_24_9014d      numeric(18,4),
    numero_25_9014d      numeric(18,4),
    valor_9014d          numeric(18,2),
    loteria_9014d        varchar,
    clave_9014d          varchar,
    tipo_cpi_9014d       varchar,
    query_especial_9014d varchar
);

create table reg9015b (
    compania_9015b varchar,
    estacion_9015b varchar,
    sec_tra_9015b  varchar,
    doc_tra_9015b  varchar
);

create table reg9017 (
    compania_9017     varchar,
    estacion_9017     varchar,
    sec_pago_9017     varchar,
    doc_pago_9017     varchar,
    fecha_9017        timestamp,
    tipo_doc_9017     varchar,
    status_9017       varchar,
    sec_ticket_r_9017 varchar,
    doc_ticket_r_9017 varchar,
    descr_9017        varchar,
    valor_ganado_9017 numeric(18,2),
    estacion_r_9017   varchar
);
-- I9017 is retried with the next payment number on an insert-duplicate error (CNL_TT.3.cs:686)
create unique index reg9017_insert_key on reg9017 (compania_9017, estacion_9017, sec_pago_9017, doc_pago_9017);

create table reg9019a (
    compania_9019a    varchar,
    cliente_9019a     varchar,
    secuencia_9019a   varchar,
    numero_9019a      integer
);

create table reg9019b (
    compania_9019b    varchar,
    responsable_9019b varchar,
    secuencia_9019b   varchar,
    numero_9019b      integer
);

create table reg9020a (
    compania_9020a varchar,
    sorteo_9020a   integer,
    loteria_9020a  varchar,
    fecha_9020a    timestamp,
    serial_l_9020a varchar,
    serial_g_9020a varchar,
    cantidad_9020a integer,
    valor_9020a    numeric(18,2)
);

create table reg9020b (
    compania_9020b    varchar,
    fecha_9020b       timestamp,
    serial_l_9020b    varchar,
    serial_g_9020b    varchar,
    a_cantidad_9020b  integer,
    a_valor_9020b     numeric(18,4),
    n_cantidad_9020b  integer,
    n_valor_9020b     numeric(18,4),
    p_cantidad_9020b  integer,
    p_valor_9020b     numeric(18,4),
    fc_cantidad_9020b integer,
    fc_valor_9020b    numeric(18,4),
    mc_cantidad_9020b integer,
    mc_valor_9020b    numeric(18,4),
    mv_cantidad_9020b integer,
    mv_valor_9020b    numeric(18,4),
    mp_cantidad_9020b integer,
    mp_valor_9020b    numeric(18,4),
    mb_cantidad_9020b integer,
    mb_valor_9020b    numeric(18,4)
);

create table reg9021a (
    compania_9021a  varchar,
    premio_01_9021a integer,
    premio_02_9021a integer,
    premio_03_9021a integer,
    premio_04_9021a integer,
    premio_05_9021a integer,
    premio_06_9021a integer,
    premio_07_9021a integer,
    premio_08_9021a integer,
    premio_09_9021a integer,
    premio_10_9021a integer
);

create table reg9023a (
    compania_9023a           varchar,
    p_ventas_quiniela_9023a  numeric(18,4),
    p_ventas_pale_9023a      numeric(18,4),
    p_ventas_tripleta_9023a  numeric(18,4),
    p_ventas_td_9023a        numeric(18,4),
    p_ventas_p3c_9023a       numeric(18,4),
    p_ventas_p3d_9023a       numeric(18,4),
    p_ventas_p4c_9023a       numeric(18,4),
    p_ventas_p4d_9023a       numeric(18,4),
    p_ventas_combinado_9023a numeric(18,4),
    p_ventas_pd_9023a        numeric(18,4),
    p_ventas_l04_9023a       numeric(18,4),
    p_ventas_l05_9023a       numeric(18,4),
    p_ventas_l06_9023a       numeric(18,4),
    p_ventas_l07_9023a       numeric(18,4),
    p_ventas_l08_9023a       numeric(18,4),
    p_ventas_s6_9023a        numeric(18,4),
    p_ventas_cc_9023a        numeric(18,4),
    p_ventas_jp_9023a        numeric(18,4),
    p_ventas_q_e_9023a       numeric(18,4),
    p_ventas_p_e_9023a       numeric(18,4),
    p_ventas_pd_e_9023a      numeric(18,4),
    p_ventas_t_e_9023a       numeric(18,4),
    p_ventas_td_e_9023a      numeric(18,4),
    p_ventas_b_e_9023a       numeric(18,4),
    p_ventas_s_e_9023a       numeric(18,4),
    p_ventas_bm_9023a        numeric(18,4),
    p_ventas_bc_9023a        numeric(18,4),
    p_ventas_bi_9023a        numeric(18,4),
    p_rifero_quiniela_9023a  numeric(18,4),
    p_rifero_pale_9023a      numeric(18,4),
    p_rifero_tripleta_9023a  numeric(18,4),
    p_rifero_td_9023a        numeric(18,4),
    p_rifero_p3c_9023a       numeric(18,4),
    p_rifero_p3d_9023a       numeric(18,4),
    p_rifero_p4c_9023a       numeric(18,4),
    p_rifero_p4d_9023a       numeric(18,4),
    p_rifero_combinado_9023a numeric(18,4),
    p_rifero_pd_9023a        numeric(18,4),
    p_rifero_l04_9023a       numeric(18,4),
    p_rifero_l05_9023a       numeric(18,4),
    p_rifero_l06_9023a       numeric(18,4),
    p_rifero_l07_9023a       numeric(18,4),
    p_rifero_l08_9023a       numeric(18,4),
    p_rifero_s6_9023a        numeric(18,4),
    p_rifero_cc_9023a        numeric(18,4),
    p_rifero_jp_9023a        numeric(18,4),
    p_rifero_q_e_9023a       numeric(18,4),
    p_rifero_p_e_9023a       numeric(18,4),
    p_rifero_pd_e_9023a      numeric(18,4),
    p_rifero_t_e_9023a       numeric(18,4),
    p_rifero_td_e_9023a      numeric(18,4),
    p_rifero_b_e_9023a       numeric(18,4),
    p_rifero_s_e_9023a       numeric(18,4),
    p_rifero_bm_9023a        numeric(18,4),
    p_rifero_bc_9023a        numeric(18,4),
    p_rifero_bi_9023a        numeric(18,4)
);

create table reg9025 (
    compania_9025     varchar,
    valor_ganado_9025 numeric(18,2)
);

create table reg9037 (
    compania_9037              varchar,
    doc_tra_9037               varchar,
    dia_a_p_9037               varchar,
    gastos_hoy_9037            numeric(18,2),
    ticket_x_pagar_9037        numeric(18,4),
    v_venta_hoy_9037           numeric(18,2),
    v_en_caja_9037             numeric(18,2),
    v_recibido_9037            numeric(18,2),
    recarga_dia_ante_9037      numeric(18,2),
    recarga_hoy_9037           numeric(18,2),
    boleto_dia_ante_9037       numeric(18,2),
    boleto_hoy_9037            numeric(18,2),
    tel_ps_dia_ante_9037       numeric(18,4),
    electricidad_dia_ante_9037 numeric(18,2),
    agua_dia_ante_9037         numeric(18,2),
    cable_dia_ante_9037        numeric(18,2),
    seguro_dia_ante_9037       numeric(18,2),
    tel_ps_hoy_9037            numeric(18,4),
    electricidad_hoy_9037      numeric(18,2),
    agua_hoy_9037              numeric(18,2),
    cable_hoy_9037             numeric(18,2),
    seguro_hoy_9037            numeric(18,2),
    venta_loto_ante_9037       numeric(18,2),
    balance_efectivo_sa_9037   numeric(18,2),
    fecha_9037                 timestamp,
    fecha_ini_9037             timestamp
);

create table reg9047a (
    compania_9047a varchar,
    serial_9047a   varchar
);

create table reg9047b (
    compania_9047b varchar,
    serial_9047b   varchar
);

create table reg9201a (
    compania_9201a         varchar,
    grupo_lot_9201a        varchar,
    p_desc_quiniela_9201a  numeric(18,4),
    p_desc_pale_9201a      numeric(18,4),
    p_desc_tripleta_9201a  numeric(18,4),
    p_desc_td_9201a        numeric(18,4),
    p_desc_p3c_9201a       numeric(18,4),
    p_desc_p3d_9201a       numeric(18,4),
    p_desc_p4c_9201a       numeric(18,4),
    p_desc_p4d_9201a       numeric(18,4),
    p_desc_combinado_9201a numeric(18,4),
    p_desc_pd_9201a        numeric(18,4),
    p_desc_l04_9201a       numeric(18,4),
    p_desc_l05_9201a       numeric(18,4),
    p_desc_l06_9201a       numeric(18,4),
    p_desc_l07_9201a       numeric(18,4),
    p_desc_l08_9201a       numeric(18,4),
    p_desc_s6_9201a        numeric(18,4),
    p_desc_cc_9201a        numeric(18,4),
    p_desc_jp_9201a        numeric(18,4),
    p_desc_q_e_9201a       numeric(18,4),
    p_desc_p_e_9201a       numeric(18,4),
    p_desc_pd_e_9201a      numeric(18,4),
    p_desc_t_e_9201a       numeric(18,4),
    p_desc_td_e_9201a      numeric(18,4),
    p_desc_b_e_9201a       numeric(18,4),
    p_desc_s_e_9201a       numeric(18,4),
    p_desc_bm_9201a        numeric(18,4),
    p_desc_bc_9201a        numeric(18,4),
    p_desc_bi_9201a        numeric(18,4)
);

create table reg9206 (
    compania_9206     varchar,
    motivo_anula_9206 varchar,
    descr_9206        varchar,
    grupo_9206        varchar,
    statu_9206        varchar
);

create table reg9209 (
    compania_9209       varchar,
    fecha_9209          timestamp,
    entrada_salida_9209 varchar
);

create table reg9215 (
    compania_9215    varchar,
    tipo_msg_9215    varchar,
    fecha_9215       timestamp,
    realizacion_9215 varchar,
    descr_9215       varchar,
    repuesta_9215    varchar
);

create table reg9219 (
    compania_9219 varchar,
    estacion_9219 varchar
);

create table reg9221a (
    compania_9221a varchar,
    descr_9221a    varchar
);

create table reg9223b (
    compania_9223b        varchar,
    serial_9223b          varchar,
    no_trans_9223b        bigint,
    no_sorteo_9223b       bigint,
    cod_transaccion_9223b varchar,
    no_ticket_9223b       varchar,
    boleto_9223b          varchar,
    numero_control_9223b  varchar,
    codigo_barra_9223b    varchar
);

create table reg9224b (
    compania_9224b      varchar,
    prov_servicio_9224b varchar,
    proveedor_9224b     varchar
);

create table reg9224c (
    compania_9224c      varchar,
    prov_servicio_9224c varchar,
    proveedor_o_9224c   varchar,
    proveedor_c_9224c   varchar
);

create table reg9224p (
    compania_9224p varchar,
    servicio_9224p varchar,
    descr_9224p    varchar,
    formato_9224p  varchar,
    longitud_9224p integer,
    tipo_9224p     varchar
);

create table reg9224z (
    compania_9224z  varchar,
    ult_fecha_9224z timestamp
);

create table reg9225a (
    compania_9225a     varchar,
    aseguradora_9225a  varchar,
    descr_9225a        varchar,
    proveedor_9225a    varchar,
    statu_9225a        varchar,
    url_9225a          varchar,
    user_9225a         varchar,
    key_9225a          varchar,
    cantidad_min_9225a integer,
    cantidad_max_9225a integer,
    valor_min_9225a    integer,
    valor_max_9225a    integer,
    telefono_9225a     varchar,
    email_9225a        varchar,
    creado_por_9225a   varchar,
    fecha_cre_9225a    timestamp,
    modifi_por_9225a   varchar,
    fecha_mod_9225a    timestamp
);

create table reg9227b (
    compania_9227b varchar,
    estacion_9227b varchar,
    sec_pl_9227b   varchar,
    doc_pl_9227b   varchar,
    tarifa_9227b   numeric(18,2)
);

create table reg9229a (
    compania_9229a     varchar,
    tipo_evento_9229a  varchar,
    descr_9229a        varchar,
    tipo_9229a         varchar,
    proveedor_9229a    varchar,
    url_9229a          varchar,
    user_9229a         varchar,
    key_9229a          varchar,
    cantidad_min_9229a integer,
    cantidad_max_9229a integer,
    valor_min_9229a    integer,
    valor_max_9229a    integer,
    label_9229a        varchar,
    formato_9229a      varchar,
    sorteo_9229a       integer,
    fecha_9229a        timestamp,
    evento_9229a       varchar
);

create table reg9229c (
    compania_9229c   varchar,
    proveedor_9229c  varchar,
    statu_9229c      varchar,
    vendedor_9229c   varchar,
    comenta_01_9229c varchar,
    comenta_02_9229c varchar,
    comenta_03_9229c varchar,
    comenta_04_9229c varchar,
    comenta_05_9229c varchar,
    comenta_06_9229c varchar,
    comenta_07_9229c varchar,
    comenta_08_9229c varchar
);

create table reg9229d (
    compania_9229d    varchar,
    tipo_evento_9229d varchar,
    proveedor_9229d   varchar
);

create table reg9401 (
    compania_9401  varchar,
    tipo_peti_9401 varchar,
    time_out_9401  integer
);

create table reg9403 (
    compania_9403     varchar,
    tipo_repu_9403    varchar,
    descr_9403        varchar,
    usa_bitacora_9403 varchar,
    usa_transa_9403   varchar
);

create table reg9500d (
    compania_9500d    varchar,
    usuario_9500d     varchar,
    key_9500d         varchar,
    url_1_9500d       varchar,
    password_9500d    varchar,
    fecha_9500d       timestamp,
    fecha_vence_9500d timestamp,
    token_9500d       varchar,
    sorteo_9500d      integer,
    precio_9500d      numeric(18,2)
);

create table reg9701 (
    compania_9701  varchar,
    nombres_9701   varchar,
    apellido1_9701 varchar,
    apellido2_9701 varchar,
    telefono_9701  varchar,
    email_9701     varchar
);

create table reg9727b (
    compania_9727b varchar,
    producto_9727b varchar
);
